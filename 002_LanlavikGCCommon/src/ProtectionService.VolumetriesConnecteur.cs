// Missing from the first commit: the connectors' consumed document volume of GC's protection service, which the licence
// token keeps (the connector list resets it once a year). No licence is ever installed here: recording it refuses, like
// the campaigns' volumes.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial interface IProtectionService
    {
        [OperationContract]
        BusinessResult SauverVolumetriesConnecteur(int nombreDocuments);
    }

    public partial class ProtectionService
    {
        /// <summary>Records the connectors' consumed document volume in the licence token: refused when no licence is valid.</summary>
        public BusinessResult SauverVolumetriesConnecteur(int nombreDocuments)
        {
            return VerifierLicence("recorded");
        }
    }
}
