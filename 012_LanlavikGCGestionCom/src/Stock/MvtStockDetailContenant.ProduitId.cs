// Missing from the first commit, written from its caller (part 013 ImportApportsRules): the product and the barrel model of
// a container line, which a grape delivery's destination gives and takes back.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MvtStockDetailContenant
    {
        [DataMember] public Guid? ProduitId { get; set; }
        [DataMember] public Guid? ModeleBarriqueId { get; set; }
    }
}
