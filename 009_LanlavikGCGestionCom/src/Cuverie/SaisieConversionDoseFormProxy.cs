// Missing from the first commit, written from its caller (part 015's disgorging view, which opens the dose conversion modal
// on a ConversionDoseUI): the proxy of the cellar application's dose conversion window, found by its name. That window
// belongs to the cellar application's screens, which are not part of these sources: opening it says it is not available.
namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class SaisieConversionDoseFormProxy : Lanlavik.Windows.UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.Cuverie.Interventions.SaisieConversionDoseForm, GC.Cuverie.UI"; }
        }
    }
}
