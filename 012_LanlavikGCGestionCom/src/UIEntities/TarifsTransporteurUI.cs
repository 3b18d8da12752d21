// GC's own UI entity (Lanlavik GC client): the data that the TarifsTransporteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class TarifsTransporteurUI
    {
        public Nullable<double> Montant { get; set; }
        public string ZoneTarifaire { get; set; }
    }
}
