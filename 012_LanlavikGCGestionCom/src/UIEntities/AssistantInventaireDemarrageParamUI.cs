// GC's own UI entity (Lanlavik GC client): what the inventory entry hands to its startup wizard (the inventory's date,
// company and depots) and what the wizard hands back (the lines it built), written from the callers in part 015.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class AssistantInventaireDemarrageParamUI
    {
        public AssistantInventaireDemarrageParamUI()
        {
            DepotsId = new List<Guid>();
            Details = new List<AssistantInventaireDemarrageDetail>();
        }

        public DateTime DateInventaire { get; set; }
        public Guid SocieteId { get; set; }
        public List<Guid> DepotsId { get; set; }
        public List<AssistantInventaireDemarrageDetail> Details { get; set; }
    }
}
