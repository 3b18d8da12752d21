// Missing from the first commit, written from its callers (015's HabillageDetailView, of the older view
// generation, registers its properties on these): the definitions of the dressing line's members, and the two
// members that the dressing screen reads and the line's SQL parameters name (AppositionSeule, CapsuleLotId).
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class HabillageDetail
    {
        /// <summary>Only the capsules are put on the product (no product is used up).</summary>
        [DataMember] public bool AppositionSeule { get; set; }
        [DataMember] public Guid? CapsuleLotId { get; set; }

        public static readonly EntityPropertyDefinition AppositionModeIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "AppositionModeId");
        public static readonly EntityPropertyDefinition AppositionSeuleProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "AppositionSeule");
        public static readonly EntityPropertyDefinition CapsuleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "CapsuleId");
        public static readonly EntityPropertyDefinition CapsuleLotIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "CapsuleLotId");
        public static readonly EntityPropertyDefinition ClientIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "ClientId");
        public static readonly EntityPropertyDefinition CondiHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "CondiHabilleId");
        public static readonly EntityPropertyDefinition CondiUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "CondiUtiliseId");
        public static readonly EntityPropertyDefinition CuveeUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "CuveeUtiliseId");
        public static readonly EntityPropertyDefinition EmplacementHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "EmplacementHabilleId");
        public static readonly EntityPropertyDefinition EmplacementUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "EmplacementUtiliseId");
        public static readonly EntityPropertyDefinition IdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "Id");
        public static readonly EntityPropertyDefinition LotHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "LotHabilleId");
        public static readonly EntityPropertyDefinition LotUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "LotUtiliseId");
        public static readonly EntityPropertyDefinition MillesimeUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "MillesimeUtiliseId");
        public static readonly EntityPropertyDefinition MvtStockInstructionProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "MvtStockInstruction");
        public static readonly EntityPropertyDefinition NomencHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "NomencHabilleId");
        public static readonly EntityPropertyDefinition NomencUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "NomencUtiliseId");
        public static readonly EntityPropertyDefinition PdtUtiliseDetentionDroitIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "PdtUtiliseDetentionDroitId");
        public static readonly EntityPropertyDefinition ProduitHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "ProduitHabilleId");
        public static readonly EntityPropertyDefinition ProduitUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "ProduitUtiliseId");
        public static readonly EntityPropertyDefinition PuHabilleProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "PuHabille");
        public static readonly EntityPropertyDefinition QtHabilleProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "QtHabille");
        public static readonly EntityPropertyDefinition QtUtiliseProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "QtUtilise");
        public static readonly EntityPropertyDefinition UniteStockHabilleIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "UniteStockHabilleId");
        public static readonly EntityPropertyDefinition UniteStockUtiliseIdProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "UniteStockUtiliseId");
        public static readonly EntityPropertyDefinition FournitureProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "Fourniture");
        public static readonly EntityPropertyDefinition DegreProperty = new EntityPropertyDefinition(typeof(HabillageDetail), "Degre");
    }
}
