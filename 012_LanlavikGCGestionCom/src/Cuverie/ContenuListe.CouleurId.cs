// Missing from the first commit, written from its callers (part 006 InventaireDAL, 013 ContenuListeRules1270's current form):
// the product's colour, family and cuvée, the barrel model, the group of containers a content is in, and whether it has sons.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListe
    {
        [DataMember] public string CouleurId { get; set; }
        [DataMember] public Guid? FamPdtId { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public Guid? GroupeContenantsId { get; set; }
        [DataMember] public bool AUneDescendance { get; set; }
    }
}
