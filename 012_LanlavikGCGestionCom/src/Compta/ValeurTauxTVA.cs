using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Identification de la valeur du taux de la TVA pour une période donnée (Jour de début et Jour de fin).
    /// </summary>
    [DataContract]
    public class ValeurTauxTVA
    {
        /// <summary>
        /// Date de début de la période.
        /// </summary>
        [Key]
        [DataMember]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Jour de fin de la période.
        /// </summary>
        [Key]
        [DataMember]
        public DateTime? DateFin { get; set; }

        /// <summary>
        /// Taux calculé à affecté au montant pour la période.
        /// </summary>
        [Key]
        [DataMember]
        public decimal? Taux { get; set; }
    }
}
