// Missing from the first commit, written from its callers (part 006 InventaireDAL.ChargerContenantListeDetail(Pile)DepuisDataReader,
// part 013 ContenantListeRules): the technical detail of a container line (vat model, cooling, barrel wood, heating,
// grain, supplier; for barrel piles the number of barrels on the ground and of levels).
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class ContenantListeDetail
    {
        [DataMember] public string EtatOrigineId { get; set; }
        [DataMember] public bool? FondBrule { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public Guid? ModeleCuveId { get; set; }
        [DataMember] public int? NbPassagesVins { get; set; }
        [DataMember] public Guid? OrigineBoisId { get; set; }
        [DataMember] public Guid? TypeBoisId { get; set; }
        [DataMember] public Guid? TypeChauffeId { get; set; }
        [DataMember] public Guid? TypeFroidId { get; set; }
        [DataMember] public Guid? TypeGrainId { get; set; }
        [DataMember] public int? NbBarriquesSol { get; set; }
        [DataMember] public int? NbEtages { get; set; }
        [DataMember] public TypePileBarriquesEnum TypePileBarriques { get; set; }
    }
}
