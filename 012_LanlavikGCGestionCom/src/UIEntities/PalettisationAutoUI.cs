// GC's own UI entity (Lanlavik GC client): the automatic palletisation's choice of pallet, written from what the
// automatic palletisation screen (SaisiePalettisationAutoModule, part 015) and the shipment entry read and set: the
// pallet type, its number of parcels and its tare.
using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class PalettisationAutoUI
    {
        public Guid PaletteId { get; set; }
        public int NbColis { get; set; }
        public decimal Tare { get; set; }
    }
}
