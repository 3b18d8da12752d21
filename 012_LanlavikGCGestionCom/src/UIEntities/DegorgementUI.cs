// GC's own UI entity (Lanlavik GC client): the data that the Degorgement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    public partial class DegorgementUI
    {
        public Lanlavik.GC.GestionCom.Stock.Degorgement Degorgement { get; set; }
        public string Commentaire { get; set; }
        public Lanlavik.GC.GestionCom.Stock.NomencConso Consommation { get; set; }
    }
}
