// Missing from the first commit, written from its callers (InventaireDAL1270.ChargerContenantListeDetailDepuisDataReader,
// ContenantListeRules1270), modelled on ContenantListeDetail: the technical detail of a 1270 container line.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenantListeDetail1270
    {
        public string EtatOrigineId { get; set; }
        public bool? FondBrule { get; set; }
        public Guid? FournisseurId { get; set; }
        public Guid? ModeleCuveId { get; set; }
        public int? NbPassagesVins { get; set; }
        public Guid? OrigineBoisId { get; set; }
        public Guid? TypeBoisId { get; set; }
        public Guid? TypeChauffeId { get; set; }
        public Guid? TypeFroidId { get; set; }
        public Guid? TypeGrainId { get; set; }
        public int? NbBarriquesSol { get; set; }
        public int? NbEtages { get; set; }
        public TypePileBarriquesEnum1270 TypePileBarriques { get; set; }
    }
}
