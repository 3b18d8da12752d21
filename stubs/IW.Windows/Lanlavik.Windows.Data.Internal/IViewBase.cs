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

namespace Lanlavik.Windows.Data.PropertyDescription
{
    // Stands in for the maker's default-values event: the handler says whether the line made with these defaults may be
    // recorded as it is (part 005's duties and taxes entry sets it for a new rate).
    public partial class EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TView>
    {
        public bool IsRecordable { get; set; }
    }
}
