// GC's own UI entity (Lanlavik GC client): the data that the SalonExport screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Documents
{
    public partial class SalonExportUI
    {
        public System.Guid IdFictif { get; set; }
        public string PaysId { get; set; }
    }
}
