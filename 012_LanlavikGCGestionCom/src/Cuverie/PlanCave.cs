// Missing from the first commit, written from its callers: a cellar plan, its label and layers.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.PlansCaves
{
    [DataContract]
    public partial class PlanCave
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public List<Calque> Calques { get; set; } = new List<Calque>();
    }
}
