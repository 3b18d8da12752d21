// Missing from the first commit, written from its callers (part 013's Analyses rules, part 006's AnalyseDAL): the stage of a content from a date.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [DataContract]
    public partial class StadeContenu
    {
        [DataMember]
        public Guid ContenuId { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public Guid? StadeId { get; set; }
    }
}
