// Members of the stock computation's options that part 013's CalculStockRules sets.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class CalculStockOptions
    {
        [DataMember] public bool EntreeSortiePeriode { get; set; }
        [DataMember] public bool StockJournal { get; set; }
        [DataMember] public StockCst.CalculStockUniteEnum UniteVolume { get; set; }
        [DataMember] public CalculStockFiltre Filtres { get; set; }
        [DataMember] public List<StockCst.StockCritereRegroupementEnum> Regroupements { get; set; } = new List<StockCst.StockCritereRegroupementEnum>();
    }
}
