// Missing from the first commit, written from its callers (part 013's CahierCaveRules).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [DataContract]
    public partial class CahierCaveDetail
    {
        [DataMember]
        public DateTime Dt { get; set; }

        [DataMember]
        public DateTime DtSaisie { get; set; }

        [DataMember]
        public TypeCahierCaveDetailEnum TypeCahierCave { get; set; }

        [DataMember]
        public Guid TravailEnCaveId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DescriptionOrigines { get; set; }

        [DataMember]
        public string DescriptionDestinations { get; set; }

        [DataMember]
        public string DescriptionProduitOrigines { get; set; }

        [DataMember]
        public string DescriptionProduitDestinations { get; set; }

        [DataMember]
        public string DescriptionMillesimesOrigines { get; set; }

        [DataMember]
        public string DescriptionMillesimesDestinations { get; set; }

        [DataMember]
        public string DescriptionFamillesOrigines { get; set; }

        [DataMember]
        public string DescriptionFamillesDestinations { get; set; }

        [DataMember]
        public string DescriptionCuveesOrigines { get; set; }

        [DataMember]
        public string DescriptionCuveesDestinations { get; set; }

        [DataMember]
        public List<Guid> Collaborateurs { get; set; } = new List<Guid>();
    }
}
