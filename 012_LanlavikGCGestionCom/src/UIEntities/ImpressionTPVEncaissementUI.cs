// GC's own UI entity (Lanlavik GC client): the data that the ImpressionTPVEncaissement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ImpressionTPVEncaissementUI
    {
        public ImpressionTPVCritereFiltre ImpressionTPVCritereFiltre { get; set; }
        public TPVCst.TypeTriEditionEnum TypeTriEdition { get; set; }
    }
}
