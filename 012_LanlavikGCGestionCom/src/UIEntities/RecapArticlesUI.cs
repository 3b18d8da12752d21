// GC's own UI entity (Lanlavik GC client): the data that the RecapArticles screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class RecapArticlesUI
    {
        public List<Documents.DocumentDetailBase> LignesDocument { get; set; } = new List<Documents.DocumentDetailBase>();
    }
}
