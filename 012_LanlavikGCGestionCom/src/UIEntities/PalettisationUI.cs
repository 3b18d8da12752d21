// GC's own UI entity (Lanlavik GC client): one pallet group of a shipment as the Palettisation screen edits it,
// written from what PalettisationTransformation and the shipment module read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class PalettisationUI
    {
        public Guid Id { get; set; }
        public int NrDebut { get; set; }
        public int NrFin { get; set; }
        public Guid PaletteId { get; set; }
        public double CapaciteTheorique { get; set; }
        public int NbPalettes { get; set; }
        public int? NbPaletteMax { get; set; }
        public decimal Tare { get; set; }
        public decimal Poids { get; set; }
        public string Commentaire { get; set; }
        public bool EstPaletteStd { get; set; }
        public List<PalettisationDetailUI> Details { get; set; } = new List<PalettisationDetailUI>();
        public List<PaletteIdentite> PalettesIdentites { get; set; } = new List<PaletteIdentite>();
    }

    /// <summary>A packing line placed on a pallet group; only the first line of a packing is stored.</summary>
    public partial class PalettisationDetailUI
    {
        public Guid Id { get; set; }
        public Guid PalettisationId { get; set; }
        public Guid ColisageId { get; set; }
        public Guid DocumentId { get; set; }
        public Guid ProduitId { get; set; }
        public Guid EmballageId { get; set; }
        public Guid LotId { get; set; }
        public int NbColis { get; set; }
        public int NbColisRestants { get; set; }
        public int NbColisTotal { get; set; }
        public double QtParColis { get; set; }
        public decimal PoidsBrut { get; set; }
        public decimal PoidsNet { get; set; }
        public decimal TareEmballageColisage { get; set; }
        public decimal? QuantiteEq75 { get; set; }
        public bool EstPremiereLignePalet { get; set; }
    }
}
