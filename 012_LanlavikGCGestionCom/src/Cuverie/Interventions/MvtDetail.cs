// Missing from the first commit, written from its callers (MvtDetailRules, InterventionDAL MvtDetail loader):
// one line of a movement: the content before/after it (or the contents of a container group), the quantity and its gap.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class MvtDetail
    {
        public MvtDetail()
        {
            ContenusDuGroupeAvantMvt = new List<Guid>();
            ContenusDuGroupeApresMvt = new List<Guid>();
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public TypeMvtDetailEnum TypeMvtDetail { get; set; }

        [DataMember]
        public Guid? GroupeContenantsId { get; set; }

        [DataMember]
        public Guid? ContenuAvantMvtId { get; set; }

        [DataMember]
        public Guid? ContenuApresMvtId { get; set; }

        [DataMember]
        public List<Guid> ContenusDuGroupeAvantMvt { get; set; }

        [DataMember]
        public List<Guid> ContenusDuGroupeApresMvt { get; set; }

        [DataMember]
        public decimal Quantite { get; set; }

        [DataMember]
        public decimal? Pourcentage { get; set; }

        [DataMember]
        public int? NbBouteilles { get; set; }

        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public double? Prix { get; set; }

        [DataMember]
        public Ecart Ecart { get; set; }

        [DataMember]
        public MvtDetailRemplissage DetailRemplissage { get; set; }
    }
}
