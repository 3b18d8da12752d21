// GC's own UI entity (Lanlavik GC client): the data that the ConsultStock screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ConsultStockUI
    {
        public ConsultStockParam ConsultStockParam { get; set; }
        public List<ConsultStockElement> Stocks { get; set; } = new List<ConsultStockElement>();
        public bool DetailParEtatFiscal { get; set; }
        public bool DetailParDetentionDroit { get; set; }
        public bool DetailParQuantite { get; set; }
        public Guid? SocieteId { get; set; }
        public Guid? DepotId { get; set; }
        public bool AfficherLotsStockZero { get; set; }
        public List<Guid> FiltreSocietesStockDepot { get; set; } = new List<Guid>();
        public List<Guid> FiltreDepotsStockDepot { get; set; } = new List<Guid>();
        public List<Guid> FiltreEmplacementsStockDepot { get; set; } = new List<Guid>();
        public List<Guid> FiltreSocietesDetailDoc { get; set; } = new List<Guid>();
        public List<Guid> FiltreDepotsDetailDoc { get; set; } = new List<Guid>();
        public List<Guid> FiltreEmplacementsDetailDoc { get; set; } = new List<Guid>();
    }
}
