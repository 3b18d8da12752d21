// GC's own UI entity (Lanlavik GC client): the data that the ParamExped screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ParamExpedUI
    {
        public ParamExped ParamExped { get; set; }
        public List<FamArt> FamArt { get; set; } = new List<FamArt>();
    }
}
