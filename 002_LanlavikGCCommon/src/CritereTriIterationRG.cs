/*
 * One sort criterion: a field name and a descending flag, serialized as public fields rather than
 * properties.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class CritereTriIterationRG
    {
        [DataMember]
        public string NomChamp;

        [DataMember]
        public bool TriDecroissant;
    }
}
