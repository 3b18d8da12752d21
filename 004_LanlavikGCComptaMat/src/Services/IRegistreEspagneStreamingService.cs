// Missing from the first commit, written from its callers (part 005's DRM print screen and Spanish register exports): the
// contract of the Spanish registers' files, served by RegistreEspagneStreamingService (014).
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [ServiceContract]
    public partial interface IRegistreEspagneStreamingService
    {
        /// <summary>The file of the registers asked for (RegistreARenvoyer) of the declaration, with its name.</summary>
        [OperationContract]
        RegistreEspagneStreamResponse ChargerRegistreDRMEspagne(RegistreEspagneParameters registreEspagneParameters);
    }
}
