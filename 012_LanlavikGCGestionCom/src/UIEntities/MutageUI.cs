// GC's own UI entity (Lanlavik GC client): the data that the Mutage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMutage
{
    public partial class MutageUI
    {
        public string Commentaire { get; set; }
        public NomencConso Consommation { get; set; }
        public Mutage Mutage { get; set; }
    }
}
