// Member read by ApportRules and InterventionDAL (column DestinationApportId of Cuverie.MvtDetail):
// where an intake line goes.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class MvtDetail
    {
        [DataMember] public DestinationApportEnum? DestinationApport { get; set; }
    }
}
