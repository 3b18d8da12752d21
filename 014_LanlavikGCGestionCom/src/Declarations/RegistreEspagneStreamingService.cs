// Missing from the first commit, written from its callers (part 005's DRM print screen, through IRegistreEspagneStreamingService,
// part 004): a register file kept with a definitive declaration (the history of the Spanish registers). The definitive export
// archives each register it wrote with the declaration (ClotureEtSauvegarde..., GCComptaMat.DRMEspArchive, one row per register:
// its RegistreEspagne value, chosen column Registre); the file asked for (RegistreARenvoyer) of the declaration comes back under
// its archived name, its bytes DataContract-serialised as the screen reads them. A register not archived gets an error saying so.
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class RegistreEspagneStreamingService : ServiceBase, IRegistreEspagneStreamingService
    {
        /// <summary>The message of a register that was not archived with the declaration.</summary>
        internal const string RegistreNonArchive = "ComptaMat.Declarations.Erreur.ImpressionDRM.RegistreEspagneNonArchive";

        public RegistreEspagneStreamResponse ChargerRegistreDRMEspagne(RegistreEspagneParameters registreEspagneParameters)
        {
            var businessResult = new BusinessResult();
            var response = new RegistreEspagneStreamResponse { Br = businessResult, Stream = new MemoryStream() };
            byte[] contenu = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreEspagneStreamingService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 NomFichier, Contenu FROM GCComptaMat.DRMEspArchive"
                    + " WHERE DomaineId = @DOMAINEID AND DRMId = @DRMID AND Registre = @REGISTRE"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("DRMID", registreEspagneParameters.DrmId);
                    command.SetParam("REGISTRE", (int)registreEspagneParameters.RegistreARenvoyer);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        if (lecteur.Read())
                        {
                            response.NomArchive = lecteur["NomFichier"] as string;
                            contenu = lecteur["Contenu"] as byte[];
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            if (contenu == null)
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, RegistreNonArchive);
                return response;
            }
            new DataContractSerializer(typeof(byte[])).WriteObject(response.Stream, contenu);
            response.Stream.Position = 0;
            return response;
        }
    }
}
