// Stands in for the maker's sign-in platform's domain directory (Lanlavik.Progiciel.Startup.IDomainsProvider and
// IProvidersHelper.IDomainsProviderDescription): the provider of the domains (dossiers) a client may open. That platform
// is not part of these sources: the stand-in provider knows no domain, and a domain asked of it is refused.
using Lanlavik.ComponentModel;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>The provider of the domains (dossiers) a client may open.</summary>
    public partial interface IDomainsProvider
    {
    }

    /// <summary>The descriptions of the sign-in platform's providers.</summary>
    public static partial class IProvidersHelper
    {
        /// <summary>The domain provider of the application.</summary>
        public static readonly IObjectDescription<IDomainsProvider> IDomainsProviderDescription = new DomainsProviderDescription();

        /// <summary>The provider of the application asking for a domain.</summary>
        public static readonly IObjectDescription<Lanlavik.Progiciel.Windows.Startup.ApplicationInfoProvider> IApplicationInfoProviderDescription = Lanlavik.Progiciel.Windows.Startup.ApplicationInfoProvider.Description;

        private sealed class DomainsProviderDescription : ObjectDescription<IDomainsProvider>
        {
            public DomainsProviderDescription() : base(ObjectScope.Application) { }

            public override IDomainsProvider CreateInstance()
            {
                return new DomainsProviderIndisponible();
            }
        }
    }

    /// <summary>The stand-in's domain provider: the sign-in platform's domain directory cannot be reached.</summary>
    public sealed partial class DomainsProviderIndisponible : IDomainsProvider
    {
    }
}
