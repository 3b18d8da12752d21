// Missing from the first commit, written from its callers (DegorgementRules, InterventionRules, InterventionDAL
// loader/saver): a disgorging in the cellar: the bottle lot taken (origin) and obtained, the liqueur, the BVD and
// the doser return, the commercial products and depots on both sides, the supplies and additional products used.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [DataContract]
    public partial class Degorgement
    {
        public Degorgement()
        {
            Fournitures = new List<DegorgementFourniture>();
            LotsPdtAdditionnel = new List<LotPdtAdditionnel>();
        }

        [DataMember] public Guid Id { get; set; }
        [DataMember] public MvtDetail LotOrigine { get; set; }
        [DataMember] public MvtDetail Liqueur { get; set; }
        [DataMember] public MvtDetail LotObtenu { get; set; }
        [DataMember] public MvtDetail BVD { get; set; }
        [DataMember] public MvtDetail RetourDoseuse { get; set; }
        [DataMember] public decimal? QuantitePerte { get; set; }
        [DataMember] public string CodeLotObtenu { get; set; }
        [DataMember] public Guid LotObtenuLotId { get; set; }
        [DataMember] public Guid LotOrigineConditionnementId { get; set; }
        /// <summary>Depot of the obtained bottles.</summary>
        [DataMember] public Guid DepotId { get; set; }
        [DataMember] public Guid? ProduitCommercialisableOrigId { get; set; }
        [DataMember] public Guid? ProduitCommercialisableDestId { get; set; }
        [DataMember] public Guid? DepotGCOrigId { get; set; }
        [DataMember] public Guid? DepotGCDestId { get; set; }
        [DataMember] public Guid? EmplacementGCOrigId { get; set; }
        [DataMember] public Guid? EmplacementGCDestId { get; set; }
        [DataMember] public List<DegorgementFourniture> Fournitures { get; set; }
        [DataMember] public List<LotPdtAdditionnel> LotsPdtAdditionnel { get; set; }
    }
}
