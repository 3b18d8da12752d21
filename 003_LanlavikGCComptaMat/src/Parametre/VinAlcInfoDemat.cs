/*
 * Serializable set of five independent flags: EstSurDematCloture and its CIEL, INAO, Interpro and
 * VCI variants. Each one is false unless set.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class VinAlcInfoDemat
    {
        [DataMember]
        public bool EstSurDematCloture { get; set; }

        [DataMember]
        public bool EstSurDematCIELCloture { get; set; }

        [DataMember]
        public bool EstSurDematINAOCloture { get; set; }

        [DataMember]
        public bool EstSurDematInterproCloture { get; set; }

        [DataMember]
        public bool EstVCISurDematCloture { get; set; }
    }
}
