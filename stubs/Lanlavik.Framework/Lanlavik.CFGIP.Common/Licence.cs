// Stand-in for the maker's framework (Lanlavik.CFGIP.Common.LicenceProviderParInstalledLicence): the provider that reads a
// licence's content for the CFGIP rules. No licence is ever installed: the provider refuses every licence (it is never valid
// and names no user). The licence of a service call (ServiceContext.InstalledLicence) stands in Lanlavik.Progiciel.ServiceModel/Licence.cs.
using System.Collections.Generic;
using Lanlavik.Progiciel.Data.Licence;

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
