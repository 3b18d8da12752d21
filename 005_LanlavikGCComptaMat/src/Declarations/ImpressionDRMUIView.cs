// Missing from the first commit, written from its callers (ImpressionDRMModule's SetDefaultValues handler, which names it
// as the view of its entity): the view of the DRM print screen's entity, ImpressionDRMUI.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMUIView : EntityViewBase<ImpressionDRMUI>
    {
    }
}
