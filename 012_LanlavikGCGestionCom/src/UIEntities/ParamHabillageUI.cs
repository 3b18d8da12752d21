// GC's own UI entities (Lanlavik GC client): the parameters that open the dressing entry (SaisieHabillageForm), written
// from its callers in part 015: a dressing to view by its id, or a new dressing entered from a manufacturing order.
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ParamHabillageUI
    {
        public bool EstEnConsultation { get; set; }
        public Guid HabillageId { get; set; }
    }

    public partial class ParamHabillageOrdreFabricationUI : ParamHabillageUI
    {
        public OrdreFabricationUI OrdreFabricationUI { get; set; }
    }
}
