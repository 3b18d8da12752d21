// Missing from the first commit, written from its caller (part 015's invoicing company view, which asks it for the
// accounting's account service): the provider of the services the GC client reaches, the client side of the GC server
// (the framework's ServiceProvider.Instance).
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public static class GCServiceProvider
    {
        public static ServiceProvider Instance
        {
            get { return ServiceProvider.Instance; }
        }
    }
}
