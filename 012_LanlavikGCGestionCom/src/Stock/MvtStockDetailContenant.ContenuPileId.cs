// Missing from the first commit, written from its callers (part 006 SynchronisationERPDAL/Service, part 014 DocumentService):
// the stacked content a container line points at, and the vintage and wine of a blend's container line.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class MvtStockDetailContenant
    {
        [DataMember] public Guid? ContenuPileId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid? VinAlcId { get; set; }
    }
}
