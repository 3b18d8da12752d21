// Missing from the first commit, written from its caller (ContenantListeRules1270), modelled on ContenantListeDetailLookupFilter:
// the criteria on the technical detail of a 1270 container line.
using System;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class ContenantListeDetailLookupFilter1270
    {
        public string EtatOrigineId { get; set; }
        public bool FondBrule { get; set; }
        public Guid? FournisseurId { get; set; }
        public Guid? ModeleCuveId { get; set; }
        public int? NbPassagesVins { get; set; }
        public Guid? OrigineBoisId { get; set; }
        public Guid? TypeBoisId { get; set; }
        public Guid? TypeChauffeId { get; set; }
        public Guid? TypeFroidId { get; set; }
        public Guid? TypeGrainId { get; set; }
    }
}
