// GC's own UI entity (Lanlavik GC client): the print choice of the DRM-help print screen, written from what its view and callers in part 005 read and write.
using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class AideDRM
    {
        public MotifEditionDRM ChoixImpression { get; set; }
    }
}
