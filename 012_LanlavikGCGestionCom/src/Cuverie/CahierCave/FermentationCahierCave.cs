// Missing from the first commit, written from its callers (part 013's CahierCaveRules).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [DataContract]
    public partial class FermentationCahierCave
    {
        [DataMember]
        public Fermentation Fermentation { get; set; }

        [DataMember]
        public Dictionary<Guid, ContenuListe> Contenus { get; set; }
    }
}
