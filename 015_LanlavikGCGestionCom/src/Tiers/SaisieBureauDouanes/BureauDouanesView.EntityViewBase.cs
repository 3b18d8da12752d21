// The rest of the customs-office view (GC's own): the first commit's BureauDouanesView.cs declares its properties
// without naming its base; a view of a BureauDouanes entity is an EntityViewBase of it.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieBureauDouanes
{
    public partial class BureauDouanesView : EntityViewBase<BureauDouanes>
    {
    }
}
