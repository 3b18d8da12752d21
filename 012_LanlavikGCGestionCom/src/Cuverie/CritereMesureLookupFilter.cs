// Missing from the first commit, written from its callers: the filter of the criteria lookup.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class CritereMesureLookupFilter
    {
        [DataMember]
        public List<Guid> CriteresMesuresAIgnorer { get; set; } = new List<Guid>();

        [DataMember]
        public TypeCritereMesureEnum? TypeCritereMesureId { get; set; }

        [DataMember]
        public TypeMesureEnum? TypeMesureId { get; set; }
    }
}
