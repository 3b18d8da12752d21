// Stands in for the framework's InstalledLicenceBase.LicenceId (the installed licence's number). No licence is ever
// installed here, so there is no number: the web services that ask for one (GS1 and PISTE tokens) get none.
namespace Lanlavik.Progiciel.Data.Licence
{
    public partial class InstalledLicenceBase
    {
        /// <summary>The licence's number; none when no licence is installed.</summary>
        public string LicenceId { get; private set; }
    }
}
