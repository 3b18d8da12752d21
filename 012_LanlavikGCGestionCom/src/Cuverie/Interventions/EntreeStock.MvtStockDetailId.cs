// Member missing from the first commit, written from its caller (part 013 DocumentTransformation.DocumentVersEntreeStock):
// the commercial stock-movement line the cellar entry comes from.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class EntreeStock
    {
        [DataMember] public Guid? MvtStockDetailId { get; set; }
    }
}
