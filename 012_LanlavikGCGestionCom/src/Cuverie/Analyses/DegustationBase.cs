// Missing from the first commit, written from its callers (part 013 DegustationRules, part 006 DegustationDAL): the common base of a tasting.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class DegustationBase
    {
        [DataMember]
        public Guid Id { get; set; }
    }
}
