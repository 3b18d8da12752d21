// Missing from the first commit, written from its caller (InterventionDAL1270), modelled on Degorgement: a 1270 disgorging, its
// lines (lot of origin, liqueur, lot obtained, BVD, doser return), supplies and additional products.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Degorgement1270
    {
        public Guid Id { get; set; }
        public Guid DepotGCOrigId { get; set; }
        public Guid DepotGCDestId { get; set; }
        public Guid ProduitCommercialisableOrigId { get; set; }
        public Guid ProduitCommercialisableDestId { get; set; }
        public decimal QuantitePerte { get; set; }
        public MvtDetail1270 LotOrigine { get; set; }
        public MvtDetail1270 Liqueur { get; set; }
        public MvtDetail1270 LotObtenu { get; set; }
        public MvtDetail1270 BVD { get; set; }
        public MvtDetail1270 RetourDoseuse { get; set; }
        private List<DegorgementFourniture1270> _Fournitures = new List<DegorgementFourniture1270>();
        public List<DegorgementFourniture1270> Fournitures { get { return _Fournitures ?? (_Fournitures = new List<DegorgementFourniture1270>()); } set { _Fournitures = value; } }
        private List<LotPdtAdditionnel1270> _LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>();
        public List<LotPdtAdditionnel1270> LotsPdtAdditionnel { get { return _LotsPdtAdditionnel ?? (_LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>()); } set { _LotsPdtAdditionnel = value; } }
    }
}
