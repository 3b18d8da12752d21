// Missing from the first commit, written from its callers: a layer of a cellar plan.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    [DataContract]
    public partial class Calque
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public List<Figure> Figures { get; set; } = new List<Figure>();
    }
}
