// Stands in for the framework's view-side contract IViewBase (Lanlavik.Windows.Data.Internal), under which the GC's UI
// rules check a business result on the module that runs them (part 005's print rules): every screen module is one.
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public partial interface IViewBase
    {
        bool CheckBusinessResult(BusinessResult result);
    }
}

namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule : Internal.IViewBase { }
}
