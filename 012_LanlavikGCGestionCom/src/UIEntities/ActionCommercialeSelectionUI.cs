// GC's own UI entity (Lanlavik GC client): the data that the ActionCommercialeSelection screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public partial class ActionCommercialeSelectionUI
    {
        public System.Nullable<bool> EstAfficheActionsCommercialesTerminees { get; set; }
        public List<ActionCommercialeListe> ActionCommDispos { get; set; } = new List<ActionCommercialeListe>();
    }
}
