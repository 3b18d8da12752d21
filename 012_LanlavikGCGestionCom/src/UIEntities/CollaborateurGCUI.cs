// GC's own UI entity (Lanlavik GC client): the data that the CollaborateurGC screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs
{
    public partial class CollaborateurGCUI
    {
        public String Commentaire { get; set; }
        public List<RoleEntrepriseUI> Roles { get; set; } = new List<RoleEntrepriseUI>();
        public CollaborateurGC Tiers { get; set; }
    }
}
