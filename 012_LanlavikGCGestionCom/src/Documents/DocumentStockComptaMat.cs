using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Stock and ComptaMat links of one document.
    /// </summary>
    [DataContract]
    /// <summary>
    /// Information sur le stock du document
    /// </summary>
    public class DocumentStockComptaMat
    {
         /// <summary>
        /// Id document
        /// </summary>  
        [DataMember]      
        public Guid DocumentId { get; set; }
        /// <summary>
        /// Id mvt stock
        /// </summary>
        [DataMember]
        public Nullable<Guid> MvtStockId { get; set; }
        /// <summary>
        /// Id mvt compta mat
        /// </summary>
        [DataMember]
        public Nullable<Guid> MvtComptaMatId { get; set; }
        /// <summary>
        /// Si le document possède un titre de mouvement 
        /// </summary>
        [DataMember]
        public bool PossedeTitreMvt { get; set; }

        /// <summary>
        /// Si son titre a été clotûré
        /// </summary>
        [DataMember]
        public bool EstTitreMvtCloture { get; set; }
    }
}
