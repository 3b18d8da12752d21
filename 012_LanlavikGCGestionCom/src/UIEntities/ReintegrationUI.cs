// GC's own UI entity (Lanlavik GC client): the data that the Reintegration screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieReintegration
{
    public partial class ReintegrationUI
    {
        public string Commentaire { get; set; }
        public System.Nullable<System.DateTime> MoisPaiementTaxeOrigineUI { get; set; }
        public Reintegration Reintegration { get; set; }
    }
}
