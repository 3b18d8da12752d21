// GC's own UI entity (Lanlavik GC client): the data that the TPVMvtEspece screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.TPV;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Reglements
{
    public partial class TPVMvtEspeceUI
    {
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceSortie { get; set; } = new List<TPVCategorieMvtEspece>();
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceApport { get; set; } = new List<TPVCategorieMvtEspece>();
        public Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece TPVMvtEspece { get; set; }
        public List<TPVCategorieMvtEspece> ListeCategorieMvtEspeceDepense { get; set; } = new List<TPVCategorieMvtEspece>();
        public System.Guid SiteId { get; set; }
        public System.Nullable<System.Guid> SocieteCouranteTicket { get; set; }
    }
}
