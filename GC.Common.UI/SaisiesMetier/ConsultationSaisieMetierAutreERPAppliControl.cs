// Missing from the first commit, written from the screens that place it (the sugar melt and disgorging entries): the
// panel where an entry made in another application of the ERP is shown for consultation. The screens name it and
// nothing more; they show or hide it themselves (their ConsultationAncienneSaisieAutreERPAppliVisibility).
using System.Windows.Controls;

namespace Lanlavik.GC.Common.SaisiesMetier
{
    /// <summary>The consultation panel of an entry made in another application of the ERP.</summary>
    public class ConsultationSaisieMetierAutreERPAppliControl : UserControl
    {
    }
}
