// Missing from the first commit, written from its caller (part 006 InterventionDAL, which stores it in Cuverie.EntreeStock): the
// commercial stock movement line the entry comes from.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class EntreeStock
    {
        [DataMember]
        public Guid MvtStockDetailId { get; set; }
    }
}
