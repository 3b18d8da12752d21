// Missing from the first commit, written from its caller (InterventionDAL1270's reader), modelled on DegorgementFourniture: a supply
// used by a 1270 disgorging.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class DegorgementFourniture1270
    {
        public Guid Id { get; set; }
        public Guid DepotId { get; set; }
        public Guid ProduitId { get; set; }
        public string UniteStockId { get; set; }
        public Guid? LotId { get; set; }
        public Guid? FournisseurId { get; set; }
        public Guid? EmplacementId { get; set; }
        public double Qt { get; set; }
        public double QuantiteDispo { get; set; }
    }
}
