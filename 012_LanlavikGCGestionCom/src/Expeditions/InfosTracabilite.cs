using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Informations de traçabilité
    /// </summary>
    [DataContract]
    public class InfosTracabilite
    {
        /// <summary>
        /// NrSSCC de l'expedition
        /// </summary>
        [Key]
        [DataMember]
        public string NrSSCC { get; set; }
        
        /// <summary>
        /// Numero du bon d'expedition
        /// </summary>
        [DataMember]
        public string NrDocument { get; set; }

        /// <summary>
        /// Date du document
        /// </summary>
        [DataMember]
        public DateTime DtDocument { get; set; }

        /// <summary>
        /// Code Client Facture lie au document
        /// </summary>
        [DataMember]
        public Guid ClientFactId { get; set; }

        /// <summary>
        /// Code client livraison
        /// </summary>
        [DataMember]
        public string ClientLivId { get; set; }
        
        /// <summary>
        /// Date de livraison au niv ligne
        /// </summary>
        [DataMember]
        public DateTime DtLivLigne { get; set; }
        
        /// <summary>
        /// Code livraison unique lie au document
        /// </summary>
        [DataMember]
        public int NrLivraison { get; set; }
        
        /// <summary>
        /// Id DocDetail correspondant
        /// </summary>
        [DataMember]
        public Guid DocDetailId { get; set; }
    }
}
