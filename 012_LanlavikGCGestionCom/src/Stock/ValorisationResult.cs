// Members of the stock valuation's progress that part 014's PmpaService and InventaireServices set and read, and part
// 015's screens hand back: whether the valuation is over, and the last date it valued.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ValorisationResult
    {
        [DataMember] public bool EstTermine { get; set; }
        [DataMember] public DateTime? DateTraitee { get; set; }
    }
}
