// Missing from the first commit, written from its callers (ApportRules, InterventionDAL: column
// DestinationApportId of Cuverie.MvtDetail): where a harvest intake goes. No file shows other
// destinations nor the codes; the code is the name.
namespace Lanlavik.GC.Cuverie.Interventions
{
    public enum DestinationApportEnum
    {
        Cuverie,
    }
}
