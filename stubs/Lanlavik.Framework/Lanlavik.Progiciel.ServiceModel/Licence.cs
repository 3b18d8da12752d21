// Stand-in for the maker's framework (Lanlavik.Progiciel.ServiceModel.ServiceContext's installed licence, and the kind of
// error a licence volume exceeded gives): no licence is ever installed here, so the call's licence is the one that refuses.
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

namespace Lanlavik.Data
{
    public static partial class FrameworkBusinessErrorKinds
    {
        public static partial class ProtectionRef
        {
            // no file shows this value; chosen
            public static readonly int ExhaustedVolumes = BusinessErrorKinds.GetNewId(990000, 16);
        }
    }
}
