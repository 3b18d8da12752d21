// GC's own UI entity (Lanlavik GC client): one bottling batch of the startup inventory wizard, one per bottling date,
// written from what its view and the wizard of part 015 read and write.
using System;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    public partial class LotTirageUI
    {
        public Guid Id { get; set; }
    }
}
