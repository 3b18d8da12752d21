// GC's own UI entity (Lanlavik GC client): the data that the TPVCategorieMvtEspece screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using Lanlavik.GC.GestionCom.TPV;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece
{
    public partial class TPVCategorieMvtEspeceUI
    {
        public TPVCategorieMvtEspece TPVCategorieMvtEspece { get; set; }
    }
}
