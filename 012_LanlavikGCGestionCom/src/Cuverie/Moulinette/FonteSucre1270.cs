// Missing from the first commit, written from its callers (InterventionDAL1270, TempsPassageRules1270), modelled on FonteSucre: a 1270
// sugar melting, from its base wine line to its liqueur line.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class FonteSucre1270
    {
        public Guid Id { get; set; }
        public decimal QuantiteFonteKgSucre { get; set; }
        public MvtDetail1270 VinBase { get; set; }
        public MvtDetail1270 Liqueur { get; set; }
        private List<LotPdtAdditionnel1270> _LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>();
        public List<LotPdtAdditionnel1270> LotsPdtAdditionnel { get { return _LotsPdtAdditionnel ?? (_LotsPdtAdditionnel = new List<LotPdtAdditionnel1270>()); } set { _LotsPdtAdditionnel = value; } }
    }
}
