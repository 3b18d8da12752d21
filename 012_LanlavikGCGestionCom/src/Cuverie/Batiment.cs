// Missing from the first commit, written from its callers: a building of the cellar, its place and dates of use.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Batiment
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public Guid? LieuId { get; set; }

        [DataMember]
        public DateTime? DtPremUti { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }

        [DataMember]
        public string Observations { get; set; }
    }
}
