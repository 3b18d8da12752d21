// Missing from the first commit, written from its callers (part 005's DRM print screen, through IRegistreEspagneStreamingService,
// part 004): the files of a Spanish warehouse's registers. The XML writing is part 004's RegistreEspagneRules, but no file
// shows how the register lines (DrmEspXML) are read from the movements; the service answers with an error saying so and an
// empty file, rather than registers of its own invention.
using System.IO;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class RegistreEspagneStreamingService : ServiceBase, IRegistreEspagneStreamingService
    {
        public RegistreEspagneStreamResponse ChargerRegistreDRMEspagne(RegistreEspagneParameters registreEspagneParameters)
        {
            var businessResult = new BusinessResult();
            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ImpressionDRMService.CalculDRMIndisponible);
            return new RegistreEspagneStreamResponse { Br = businessResult, Stream = new MemoryStream() };
        }
    }
}
