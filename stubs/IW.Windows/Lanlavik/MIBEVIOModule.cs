// Stands in for the framework's module contract under the name MIBEVIOModule (namespace Lanlavik.Windows.Data.Internal, as
// the till's cash-movement form names it in full), which the GC's UI
// rules and owned sub-modules take for "the module that runs me": every screen module (IUIModule) is one. It gives the
// module's object instances and shows a business result's errors.
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public partial interface MIBEVIOModule : Lanlavik.ComponentModel.IObjectProvider
    {
        T InstanceFor<T>() where T : class, new();
        bool CheckBusinessResult(BusinessResult result);
    }
}

namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule : Internal.MIBEVIOModule { }
}
