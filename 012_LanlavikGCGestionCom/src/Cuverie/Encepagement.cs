// Missing from the first commit, written from its callers: one grape variety planted on a plot.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Encepagement
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? CepageId { get; set; }

        [DataMember]
        public DateTime? DtPlantation { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }

        [DataMember]
        public Guid? FamPdtId { get; set; }

        [DataMember]
        public Guid ParcelleId { get; set; }

        [DataMember]
        public double? Surface { get; set; }
    }
}
