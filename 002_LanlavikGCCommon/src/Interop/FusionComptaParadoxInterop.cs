/*
 * Data contract carrying a dossier code, country code, domain id, network flag, company name and
 * software type. Each member is serialized under its property name.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    [DataContract]
    public class FusionComptaParadoxInterop
    {
        [DataMember]
        public string CodeDossier { get; set; }

        [DataMember]
        public string CodePays { get; set; }

        /// <summary>
        /// DomaineId is an int, while TypeLogiciel is a free string.
        /// </summary>
        [DataMember]
        public int DomaineId { get; set; }

        [DataMember]
        public bool EstDossierReseau { get; set; }

        [DataMember]
        public string RaisonSociale { get; set; }

        [DataMember]
        public string TypeLogiciel { get; set; }
    }
}
