// GC's own UI entity (Lanlavik GC client): the data that the AchatCinqPourcent screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.Views
{
    public partial class AchatCinqPourcentUI
    {
        public AchatCinqPourcent AchatCinqPourcent { get; set; }
    }
}
