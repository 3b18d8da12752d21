// GC's own UI entity (Lanlavik GC client): the data that the RoleEntreprise screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs
{
    public partial class RoleEntrepriseUI
    {
        public System.Nullable<Boolean> EstSelectionne { get; set; }
        public String LibelleRole { get; set; }
        public List<System.Guid> ListeSocietes { get; set; } = new List<System.Guid>();
        public System.Guid RoleId { get; set; }
    }
}
