/*
 * Serializable filter that selects justifications by a single TypeSaisieJustification value from
 * ParametreCst.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class JustificationLookupFilter
    {
        [DataMember]
        public ParametreCst.TypeSaisieJustification TypeSaisie { get; set; }
    }
}
