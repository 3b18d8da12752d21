// Stands in for the maker's service access of an item module (UIItemModule.ServiceFor<TContract>()): the client of the
// service contract at the server's address, as ServiceProviderHelper gives it.
using Lanlavik.ServiceModel;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        public TContract ServiceFor<TContract>() where TContract : class
        {
            return ServiceProviderHelper<TContract>.Instance;
        }
    }
}
