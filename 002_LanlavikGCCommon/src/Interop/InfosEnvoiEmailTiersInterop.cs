/*
 * Data contract naming a third party by code and type, plus an email destination type, all held as
 * strings.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Informations pour les emails
    /// </summary>
    [DataContract]
    public class InfosEnvoiEmailTiersInterop
    {
        /// <summary>
        /// Same code and type pair as TiersRoleInterop.
        /// </summary>
        [DataMember]
        public string CodeTiers { get; set; }

        [DataMember]
        public string TypeTiers { get; set; }

        [DataMember]
        public string TypeDestinationEnvoiEmail { get; set; }
    }


}
