// GC's own UI entities (Lanlavik GC client): the parameters that open the bottling entry (SaisieMisesBtForm), written
// from its callers in part 015: a bottling run to view by its id, or a new run entered from a manufacturing order.
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ParamMisesBtUI
    {
        public bool EstEnConsultation { get; set; }
        public Guid MiseBtId { get; set; }
    }

    public partial class ParamMisesBtOrdreFabricationUI : ParamMisesBtUI
    {
        public OrdreFabricationUI OrdreFabricationUI { get; set; }
    }
}
