// Stand-in for the maker's framework (Lanlavik.Progiciel.ServiceModel.ServiceContext.InstalledLicence and
// FrameworkBusinessErrorKinds.ProtectionRef): the licence of the current call is the client's installed licence,
// which here is always NoLicence (no licence is ever installed).
namespace Lanlavik.Progiciel.ServiceModel
{
    public partial class ServiceContext
    {
        public Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase InstalledLicence
        {
            get { return ClientContext.Current.InstalledLicence; }
        }
    }
}

namespace Lanlavik.Progiciel.Data
{
    public static partial class FrameworkBusinessErrorKinds
    {
        public static partial class ProtectionRef
        {
            /// <summary>A licensed volume is used up. No file shows this value; chosen: 9001.</summary>
            public const int ExhaustedVolumes = 9001;
        }
    }
}
