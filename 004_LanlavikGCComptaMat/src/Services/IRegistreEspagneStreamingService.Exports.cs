// Missing from the first commit, written from its callers (part 005's Spanish agricultural and customs register exports): the
// register lines of a period with their third parties (DrmEspXML, streamed), and the archive of the written registers with the
// definitive declaration; served by RegistreEspagneStreamingService (014).
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IRegistreEspagneStreamingService
    {
        [OperationContract]
        RegistreEspagneStreamResponse ChargerEntiteRegistreXML(RegistreEspGenFichierParameters registreEspGenFichierParameters);

        [OperationContract]
        RegistreEspagneResponse ClotureEtSauvegardeRegistreAgriDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters);

        [OperationContract]
        RegistreEspagneResponse ClotureEtSauvegardeRegistreDouaneDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters);
    }
}
