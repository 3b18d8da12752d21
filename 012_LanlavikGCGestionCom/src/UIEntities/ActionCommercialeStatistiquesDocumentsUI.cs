// GC's own UI entity (Lanlavik GC client): the data that the ActionCommercialeStatistiquesDocuments screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.GRC.Statistiques;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public partial class ActionCommercialeStatistiquesDocumentsUI
    {
        public List<ActionCommercialeStatistiquesDocument> StatistiquesDocuments { get; set; } = new List<ActionCommercialeStatistiquesDocument>();
    }
}
