// Stand-in for the maker's framework (Lanlavik.Progiciel.ServiceModel.ServiceContext.InstalledLicence;
// Lanlavik.CFGIP.Common.LicenceProviderParInstalledLicence): the licence installed for the current service call, and the
// provider that reads a licence's content for the CFGIP rules. No licence is ever installed: the licence of a call is
// NoLicence, and the provider refuses every licence (it is never valid and names no user).
using System.Collections.Generic;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ServiceContext
    {
        public InstalledLicenceBase InstalledLicence
        {
            get { return InstalledLicenceBase.NoLicence; }
        }
    }
}

namespace Lanlavik.CFGIP.Common
{
    public partial class LicenceProviderParInstalledLicence
    {
        private readonly InstalledLicenceBase _licence;

        public LicenceProviderParInstalledLicence(InstalledLicenceBase licence)
        {
            _licence = licence;
        }

        /// <summary>Whether the licence holds: the stand-in refuses every licence.</summary>
        public bool EstLicenceValide
        {
            get { return false; }
        }

        /// <summary>The codes of the users the licence hides from the lists: a refused licence names none.</summary>
        public IEnumerable<string> DonnerCodesUtilisateursMasques()
        {
            return new List<string>();
        }
    }
}
