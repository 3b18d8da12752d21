// GC's own UI entity (Lanlavik GC client): the data that the DuplicationParametrageTPV screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class DuplicationParametrageTPVUI
    {
        public List<System.Guid> ListeSitesAParametrer { get; set; } = new List<System.Guid>();
        public Guid SiteOrigineId { get; set; }
    }
}
