// GC's own UI entity (Lanlavik GC client): the data that the ActionCommercialeStatistiquesArticles screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Statistiques
{
    public partial class ActionCommercialeStatistiquesArticlesUI
    {
        public List<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle> StatistiquesArticles { get; set; } = new List<Lanlavik.GC.GestionCom.GRC.Statistiques.ActionCommercialeStatistiquesArticle>();
    }
}
