// GC's own UI entity (Lanlavik GC client): the data that the TrancheQuantiteTarifTransporteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class TrancheQuantiteTarifTransporteurUI
    {
        public bool Forfait { get; set; }
        public double Quantite { get; set; }
        public List<TarifsTransporteurUI> TarifsTransporteur { get; set; } = new List<TarifsTransporteurUI>();
    }
}
