// GC's own UI entity (Lanlavik GC client): the data that the ActionCommercialeStatistiquesSynthese screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.GRC.Statistiques;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public partial class ActionCommercialeStatistiquesSyntheseUI
    {
        public List<ActionCommercialeStatistiquesSynthese> StatistiquesSyntheses { get; set; } = new List<ActionCommercialeStatistiquesSynthese>();
    }
}
