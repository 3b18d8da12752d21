// Missing from the first commit, written from its callers (EcartDAL1270's reader, EcartRules1270, InterventionDAL1270), modelled on
// Ecart: a gap (loss or gain) found on a 1270 content.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class Ecart1270
    {
        public Guid Id { get; set; }
        public Guid ContenuId { get; set; }
        public DateTime Dt { get; set; }
        public DateTime? Heure { get; set; }
        [QuantiteAttribute1270]
        public decimal Quantite { get; set; }
        public int? Creux { get; set; }
        public Guid? TypeEcartId { get; set; }
    }
}
