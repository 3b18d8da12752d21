// Missing from the first commit, written from its callers (part 013 HabillageRules and HabillageTransformation):
// a line of a dressing, the product used and the product dressed.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class HabillageDetail
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid? ClientId { get; set; }
        [DataMember] public Guid ProduitUtiliseId { get; set; }
        [DataMember] public Guid CondiUtiliseId { get; set; }
        [DataMember] public Guid? MillesimeUtiliseId { get; set; }
        [DataMember] public Guid? CuveeUtiliseId { get; set; }
        [DataMember] public Guid? LotUtiliseId { get; set; }
        [DataMember] public Guid? EmplacementUtiliseId { get; set; }
        [DataMember] public Guid? NomencUtiliseId { get; set; }
        [DataMember] public string UniteStockUtiliseId { get; set; }
        [DataMember] public string PdtUtiliseDetentionDroitId { get; set; }
        [DataMember] public double QtUtilise { get; set; }
        [DataMember] public Guid ProduitHabilleId { get; set; }
        [DataMember] public Guid CondiHabilleId { get; set; }
        [DataMember] public Guid? LotHabilleId { get; set; }
        [DataMember] public Guid? EmplacementHabilleId { get; set; }
        [DataMember] public Guid? NomencHabilleId { get; set; }
        [DataMember] public string UniteStockHabilleId { get; set; }
        [DataMember] public double QtHabille { get; set; }
        [DataMember] public double PuHabille { get; set; }
        [DataMember] public double? Degre { get; set; }
        [DataMember] public Guid? CapsuleId { get; set; }
        [DataMember] public string AppositionModeId { get; set; }
        [DataMember] public MvtStockInstruction MvtStockInstruction { get; set; }
        [DataMember] public List<HabillageFourniture> Fourniture { get; set; } = new List<HabillageFourniture>();
    }
}
