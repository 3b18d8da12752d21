/*
 * Search criteria for listing analytic activities: a company, an exercice and a flag, each left
 * out of the payload when at its default.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Reference;
using Lanlavik.GC.Common.Tiers;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    [DataContract]
    public class CriteresListeActivitesAnalytiques
    {
        #region Properties

        [DataMember(Name = "A", EmitDefaultValue = false)]
        public EntrepriseFacturante Societe { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public ExoComptaSocie Exercice { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a false flag is not written and is read back as false.
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public bool ActivitesEtalon { get; set; }

        #endregion
    }
}
