// Members of the transfer to marketable stock that part 013's TransfertStockCommercialisableRules and
// TransfertStockCommercialisableTransformation read and set.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class TransfertStockCommercialisable
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public DateTime Dt { get; set; }
        [DataMember] public DateTime DtSysteme { get; set; }
        [DataMember] public List<TransfertStockCommercialisableDetail> ListeTransfertStockCommercialisableDetail { get; set; } = new List<TransfertStockCommercialisableDetail>();
    }
}
