// GC's own UI entity (Lanlavik GC client): the regional settings of a tax warehouse as the regional settings entry edits
// them (the warehouse, its settings, the domain's settings, the regional setting chosen), written from what its view and
// module in part 005 read and write.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public partial class ParamGenerauxRegionauxUI
    {
        [DataMember]
        public string DescriptionEntrFisc { get; set; }

        [DataMember]
        public EntrFisc EntrFisc { get; set; }

        [DataMember]
        public ParamRegion ParametrageRegional { get; set; }

        [DataMember]
        public ParamDomaine ParamDomaine { get; set; }

        [DataMember]
        public ParamEntrFisc ParamEntrFisc { get; set; }
    }
}
