/*
 * Serializable filter carrying a single flag for looking up fiscal labels.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class DRMDematLibelleFiscalLookupFilter
    {
        [DataMember]
        public bool AfficherMatieresPremieres { get; set; }
    }
}
