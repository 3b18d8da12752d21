/*
 * Data contract naming a third party by code and type, both strings, with the same member names as
 * InfosEnvoiEmailTiersInterop.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Informations pour les documents
    /// </summary>
    [DataContract]
    public class TiersRoleInterop
    {
        [DataMember]
        public string CodeTiers { get; set; }

        [DataMember]
        public string TypeTiers { get; set; }
    }
}
