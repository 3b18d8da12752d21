// Missing from the first commit, written from its caller (part 015's disgorging entry, which opens modal a disgorging
// entered in the cellar application, by its id): the proxy of the cellar application's disgorging window, found by its
// name. That window belongs to the cellar application's screens, which are not part of these sources: opening it says it
// is not available.
namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SaisieDegorgementFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SaisieDegorgementForm, GC.Cuverie.UI"; }
        }
    }
}
