// GC's own UI entity (Lanlavik GC client): a link of the electronic-DRM access screen, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public partial class AccesDRMDematUI
    {
        public string HyperLien { get; set; }
        public string Titre { get; set; }
    }
}
