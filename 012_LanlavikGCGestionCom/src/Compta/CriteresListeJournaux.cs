/*
 * Criteria for listing journals, naming the company by its Guid rather than by an object, plus an
 * exercice and a flag.
 */
using System;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Reference;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    [DataContract]
    public class CriteresListeJournaux
    {
        #region Properties

        /// <summary>
        /// Guid.Empty is the default value, so an unset id is left out of the payload.
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public Guid EntrepriseFacturanteId { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public ExoComptaSocie Exercice { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public bool JournauxEtalon { get; set; }

        #endregion
    }
}
