// Missing from the first commit, written from its callers (InterventionDAL1270's reader, MvtDetailRules1270, TempsPassageRules1270),
// modelled on MvtDetail: a line of a 1270 movement, with the contents it starts from and results in (for a group of containers,
// the contents of its members).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class MvtDetail1270
    {
        public Guid Id { get; set; }
        public TypeMvtDetailEnum1270 TypeMvtDetail { get; set; }
        public Guid? GroupeContenantsId { get; set; }
        public Guid? ContenuAvantMvtId { get; set; }
        public Guid? ContenuApresMvtId { get; set; }
        private List<Guid> _ContenusDuGroupeAvantMvt = new List<Guid>();
        public List<Guid> ContenusDuGroupeAvantMvt { get { return _ContenusDuGroupeAvantMvt ?? (_ContenusDuGroupeAvantMvt = new List<Guid>()); } set { _ContenusDuGroupeAvantMvt = value; } }
        private List<Guid> _ContenusDuGroupeApresMvt = new List<Guid>();
        public List<Guid> ContenusDuGroupeApresMvt { get { return _ContenusDuGroupeApresMvt ?? (_ContenusDuGroupeApresMvt = new List<Guid>()); } set { _ContenusDuGroupeApresMvt = value; } }
        [QuantiteAttribute1270]
        public decimal Quantite { get; set; }
        public decimal? Pourcentage { get; set; }
        public int? NbBouteilles { get; set; }
        public Guid? LotId { get; set; }
        public double? Prix { get; set; }
        public DestinationApportEnum1270? DestinationApport { get; set; }
        public Ecart1270 Ecart { get; set; }
        public MvtDetailRemplissage1270 DetailRemplissage { get; set; }
    }
}
