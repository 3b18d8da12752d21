/*
 * Import record that extends ClientFournisseurAImporter with ComiteEntrepriseId and ParrainId,
 * both nullable Guids left null when unset, and an InformationsEDI data member.
 */
using System;

using Lanlavik.CFGIP.General.Tiers;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    [DataContract]
    public class ClientAImporter : ClientFournisseurAImporter
    {
        [DataMember]
        public Guid? ComiteEntrepriseId { get; set; }

        [DataMember]
        public Guid? ParrainId { get; set; }

        /// <summary>
        /// Informations client EDI
        /// </summary>
        [DataMember]
        public InformationsEDI InformationsEDI { get; set; }

    }
}
