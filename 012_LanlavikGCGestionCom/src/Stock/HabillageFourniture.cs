// Missing from the first commit, written from its callers (part 013 HabillageRules, which fills it from an
// OrdreFabricationFourniture, and HabillageTransformation): a supply consumed by a dressing line.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public partial class HabillageFourniture
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? EmplacementId { get; set; }
        [DataMember] public Guid? FournisseurId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public Guid? LotId { get; set; }
        [DataMember] public string UniteStockId { get; set; }
        [DataMember] public double Qt { get; set; }
        [DataMember] public double QtDispo { get; set; }
        [DataMember] public double Pmpa { get; set; }
    }
}
