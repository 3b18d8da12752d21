// GC's own UI entity (Lanlavik GC client): the data that the ActionCommercialeStatistiques screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.GRC.Statistiques;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public partial class ActionCommercialeStatistiquesUI
    {
        public ActionCommercialeStatistiquesClientsUI StatistiquesClientsUI { get; set; }
        public ActionCommercialeStatistiquesSyntheseUI StatistiquesSyntheseUI { get; set; }
        public ActionCommercialeStatistiquesDocumentsUI StatistiquesDocumentUI { get; set; }
        public ActionCommercialeStatistiquesArticlesUI StatistiquesArticlesUI { get; set; }
        public ActionCommercialeSelectionUI OngletSelection { get; set; }
    }
}
