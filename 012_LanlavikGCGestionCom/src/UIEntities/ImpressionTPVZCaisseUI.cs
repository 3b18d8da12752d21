// GC's own UI entity (Lanlavik GC client): the data that the ImpressionTPVZCaisse screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ImpressionTPVZCaisseUI
    {
        public ImpressionTPVCritereFiltre ImpressionTPVCritereFiltre { get; set; }
        public TPVCst.FormatEditionTPVEnum FormatEditionTPV { get; set; }
        public TPVCst.TypeEditionEnum TypeEdition { get; set; }
    }
}
