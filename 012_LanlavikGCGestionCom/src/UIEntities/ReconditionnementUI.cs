// GC's own UI entity (Lanlavik GC client): the data that the Reconditionnement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement
{
    public partial class ReconditionnementUI
    {
        public NomencConso Consommation { get; set; }
        public Reconditionnement Reconditionnement { get; set; }
    }
}
