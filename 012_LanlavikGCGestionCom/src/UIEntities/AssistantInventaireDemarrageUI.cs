// GC's own UI entity (Lanlavik GC client): the data that the startup inventory wizard edits (its bottling dates, their
// batches, and the inventory lines of each kind of product), written from what its view and module in part 015 read.
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    public partial class AssistantInventaireDemarrageUI
    {
        public AssistantInventaireDemarrageUI()
        {
            DatesTirage = new List<DateTirageUI>();
            Lots = new List<LotTirageUI>();
            DetailsNonCommercialisables = new List<AssistantInventaireDemarrageDetail>();
            DetailsCommercialisables = new List<AssistantInventaireDemarrageDetail>();
            DetailsAutresLoges = new List<AssistantInventaireDemarrageDetail>();
            DetailsAutresVrac = new List<AssistantInventaireDemarrageDetail>();
        }

        public List<DateTirageUI> DatesTirage { get; set; }
        public List<LotTirageUI> Lots { get; set; }
        public List<AssistantInventaireDemarrageDetail> DetailsNonCommercialisables { get; set; }
        public List<AssistantInventaireDemarrageDetail> DetailsCommercialisables { get; set; }
        public List<AssistantInventaireDemarrageDetail> DetailsAutresLoges { get; set; }
        public List<AssistantInventaireDemarrageDetail> DetailsAutresVrac { get; set; }
    }
}
