// Missing from the first commit, written from its callers (PerteRules, InterventionDAL Perte loader: a loss of wine from contents).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Perte
    {
        /// <summary>Id of the movement (MvtId).</summary>
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public TypePerteEnum TypePerte { get; set; }

        [DataMember]
        public string NrProcesVerbal { get; set; }

        [DataMember]
        public Guid? MiseBtId { get; set; }

        [DataMember]
        public Guid? DegorgementId { get; set; }

        [DataMember]
        public List<MvtDetail> Origines { get; set; } = new List<MvtDetail>();
    }
}
