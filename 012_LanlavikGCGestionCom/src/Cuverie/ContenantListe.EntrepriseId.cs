// Missing from the first commit, written from its callers (part 006 InventaireDAL, 013 ContenantListeRules): a container's
// place, building, company, dates of first use and retirement, kinds and models, as the inventory list reads them.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListe
    {
        [DataMember] public Guid EntrepriseId { get; set; }
        [DataMember] public Guid? LieuId { get; set; }
        [DataMember] public Guid? BatimentId { get; set; }
        [DataMember] public bool? Stockage { get; set; }
        [DataMember] public bool? Vinification { get; set; }
        [DataMember] public DateTime DtPremUti { get; set; }
        [DataMember] public DateTime? DtReforme { get; set; }
        [DataMember] public Guid? TypeCuveId { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
        [DataMember] public Guid? CondiBtId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public bool EstSurUnPlan { get; set; }
    }
}
