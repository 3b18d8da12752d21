// Missing from the first commit, written from its caller (InterventionDAL1270's reader), modelled on LotPdtAdditionnel: a lot of an
// additional product used by a 1270 movement.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class LotPdtAdditionnel1270
    {
        public Guid ProduitAdditionnelId { get; set; }
        public Guid LotId { get; set; }
        public Guid ContenuId { get; set; }
        public Guid DepotId { get; set; }
        public decimal Quantite { get; set; }
    }
}
