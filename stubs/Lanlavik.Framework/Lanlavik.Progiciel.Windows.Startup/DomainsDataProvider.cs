// Stands in for the maker's startup layer (Lanlavik.Progiciel.Windows.Startup: DomainsDataProvider, UIDomainLocation, UIDomainLocations,
// ApplicationInfoProvider, ApplicationInfo): where a domain (dossier) chosen by its key stands (its database, data set and
// id, its base version), read from the sign-in platform's domain directory. That platform is not part of these sources: the location of a
// domain is refused.
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Windows.Startup
{
    /// <summary>Where a domain stands: its database, its data set and its id.</summary>
    public partial class UIDomainLocation
    {
        public string DataBaseName { get; set; }
        [Key] public int Id { get; set; }
        [Key] public string DataSetLabel { get; set; }
        /// <summary>The version of the domain's database.</summary>
        public string VersionBase { get; set; }
    }

    /// <summary>The descriptions of the domain locations' providers.</summary>
    public static partial class UIDomainLocations
    {
        public static readonly BusinessDataProviderDescription<DomainsDataProvider> DescriptionDomainsDataProvider = DomainsDataProvider.Description;
    }

    /// <summary>The application asking for a domain.</summary>
    public partial class ApplicationInfo
    {
    }

    public partial class ApplicationInfoProvider
    {
        public static readonly BusinessDataProviderDescription<ApplicationInfoProvider> Description = new BusinessDataProviderDescription<ApplicationInfoProvider>(ObjectScope.Application);

        private readonly ApplicationInfo _applicationInfo = new ApplicationInfo();

        public ApplicationInfo ApplicationInfo { get { return _applicationInfo; } }
    }

    public partial class DomainsDataProvider
    {
        public static readonly BusinessDataProviderDescription<DomainsDataProvider> Description = new BusinessDataProviderDescription<DomainsDataProvider>(ObjectScope.Application);

        /// <summary>The location of the domain of this key, read through the domain provider; refused here.</summary>
        public UIDomainLocation GetDomainFromKey(EntityKey key, string clientId, IDomainsProvider domainsProvider, ApplicationInfo applicationInfo)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (domainsProvider == null) throw new ArgumentNullException("domainsProvider");
            throw new InvalidOperationException("The sign-in platform's domain directory is not available: the domain (dossier) chosen cannot be located.");
        }
    }
}
