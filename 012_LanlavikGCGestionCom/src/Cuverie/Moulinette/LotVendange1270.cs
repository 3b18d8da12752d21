// Missing from the first commit, written from its caller (LotVendangeDAL1270's reader), modelled on LotVendange: a lot of harvest
// brought into a 1270 content.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class LotVendange1270
    {
        public Guid Id { get; set; }
        public Guid ContenuId { get; set; }
        public DateTime Dt { get; set; }
        public DateTime? Heure { get; set; }
        public Guid? EncepagementId { get; set; }
        public string Lot { get; set; }
        public int Nr { get; set; }
        [QuantiteAttribute1270]
        public decimal Quantite { get; set; }
        public Guid UniteId { get; set; }
        public Guid? CepageId { get; set; }
        public double? Coeff { get; set; }
        public Guid? QualiteVendangeId { get; set; }
        public Guid? FamPdtId { get; set; }
        public Guid? EtatVigneId { get; set; }
        public Guid? MaterielId { get; set; }
        public Guid? TypeVendangeId { get; set; }
        public Guid? MvtId { get; set; }
        public string Meteo { get; set; }
        public string Observations { get; set; }
    }
}
