// Missing from the first commit, written from its callers: the filter of the buildings lookup.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class BatimentLookupFilter
    {
        [DataMember]
        public List<Guid> BatimentsAIgnorer { get; set; } = new List<Guid>();

        [DataMember]
        public Guid? LieuId { get; set; }

        [DataMember]
        public DateTime? DtAchat { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }
    }
}
