// GC's own UI entity (Lanlavik GC client): the data that the Fabrication screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFabrication
{
    public partial class FabricationUI
    {
        public Lanlavik.GC.GestionCom.Stock.Fabrication Fabrication { get; set; }
        public NomencConso Consommation { get; set; }
    }
}
