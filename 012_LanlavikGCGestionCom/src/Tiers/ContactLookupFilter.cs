/*
 * Filter carrying a single FiltreContactInutilisableEnum value for contact lookups.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class ContactLookupFilter
    {
        [DataMember]
        public FiltreContactInutilisableEnum FiltreContactInutilisable { get; set; }
    }
}
