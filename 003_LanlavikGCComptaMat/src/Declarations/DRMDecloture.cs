using System;
using System.Runtime.Serialization;

using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour l'entité drm décloture (table)
    /// </summary>
    [DataContract]
    public class DRMDecloture
    {
        #region PROPRIÉTÉS
        /// <summary>
        /// Write a description of Id property here.
        /// </summary>
        [DataMember, KeyAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Write a description of CampagneId property here.
        /// </summary>
        [DataMember]
        public Guid CampagneId { get; set; }

        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of MoisDecloture property here.
        /// </summary>
        [DataMember]
        public DateTime MoisDecloture { get; set; }

        /// <summary>
        /// Write a description of DtSysteme property here.
        /// </summary>
        [DataMember]
        public DateTime DtSysteme { get; set; }

        /// <summary>
        /// Write a description of Commentaire property here.
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        #endregion
    }
}
