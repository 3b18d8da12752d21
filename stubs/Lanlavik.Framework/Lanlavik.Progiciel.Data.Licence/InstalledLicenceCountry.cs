// Stands in for the framework's InstalledLicenceBase copy constructor and its Country (the licence's country code).
namespace Lanlavik.Progiciel.Data.Licence
{
    public partial class InstalledLicenceBase
    {
        private string _country;

        public InstalledLicenceBase(InstalledLicenceBase licence)
        {
            Validity = licence.Validity;
            Modules = licence.Modules;
            Volumes = licence.Volumes;
            Domain = licence.Domain;
            ClientId = licence.ClientId;
            ApplicationName = licence.ApplicationName;
            IsDemo = licence.IsDemo;
            ClientKind = licence.ClientKind;
            _country = licence._country;
        }

        /// <summary>The country the licence is granted for; none when no licence is installed.</summary>
        public string Country
        {
            get { return _country ?? string.Empty; }
        }
    }
}
