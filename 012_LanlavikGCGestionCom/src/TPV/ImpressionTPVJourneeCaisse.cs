/*
 * Identifies one till day's closing for printing by collaborator, company, site and closing date,
 * and carries both the theoretical and the counted cash float.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class ImpressionTPVJourneeCaisse
    {
        #region Properties

        [DataMember()]
        public Guid CollaborateurId { get; set; }

        [DataMember()]
        public Guid SocieteId { get; set; }

        [DataMember()]
        public Guid SiteId { get; set; }

        [DataMember()]
        public DateTime DateCloture { get; set; }

        /// <summary>
        /// Both floats are non-nullable decimals, so an unset value reads as 0.
        /// </summary>
        [DataMember()]
        public decimal FondCaisseTheorique { get; set; }

        [DataMember()]
        public decimal FondCaisseConstate { get; set; }

        #endregion
    }
}
