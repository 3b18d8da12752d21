// Members of the stock printout's sort criteria that part 014's printout DALs read and part 015's
// screens bind (lstTris, "lstTris" in StockUI.Partial.cs): the sort notions in order.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class ImpressionStockCritereTri
    {
        [DataMember] public List<StockCst.ImpressionStockTriNotionEnum> lstTris { get; set; }
    }
}
