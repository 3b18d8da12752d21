// GC's own UI entity (Lanlavik GC client): the data that the DateTirage screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    public partial class DateTirageUI
    {
        public DateTime? Date { get; set; }
        public Guid Id { get; set; }
    }
}
