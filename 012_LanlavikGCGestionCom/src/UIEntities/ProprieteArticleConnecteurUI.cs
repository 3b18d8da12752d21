// GC's own UI entity (Lanlavik GC client): the data that the ProprieteArticleConnecteur screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    public partial class ProprieteArticleConnecteurUI
    {
        public ProprieteArticleConnecteurEnum ProprieteArticle { get; set; }
        public string LibelleProprieteArticle { get; set; }
    }
}
