// Missing from the first commit, written from its callers (part 005's Spanish agricultural and customs register exports, through
// IRegistreEspagneStreamingService, part 004). The register lines (DrmEspXML): no file shows how they are read from the
// movements, so the service answers with an error saying so and an empty stream, as ChargerRegistreDRMEspagne does. The archive:
// the registers the screen wrote (a DRMEsp, DataContract-serialised in the request's stream) are kept with the definitive
// declaration, one row per register under the file name the screen gives. No file shows where; chosen:
// GCComptaMat.DRMEspArchive (DomaineId, DRMId, EntrFiscId, NomFichier, Contenu), a register's row replaced when archived again.
// A register the screen did not write (no bytes or no name) is not archived.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class RegistreEspagneStreamingService
    {
        public RegistreEspagneStreamResponse ChargerEntiteRegistreXML(RegistreEspGenFichierParameters registreEspGenFichierParameters)
        {
            var businessResult = new BusinessResult();
            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ImpressionDRMService.CalculDRMIndisponible);
            return new RegistreEspagneStreamResponse { Br = businessResult, Stream = new MemoryStream() };
        }

        public RegistreEspagneResponse ClotureEtSauvegardeRegistreAgriDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters)
        {
            return Archiver(registreEspagneStreamParameters, drmEsp => new Dictionary<string, byte[]>
            {
                { registreEspagneStreamParameters.ArchiveAgriMiseEnBouteille ?? string.Empty, drmEsp.RegAgriMiseEnBouteille },
                { registreEspagneStreamParameters.ArchiveAgriPratOenologique ?? string.Empty, drmEsp.RegAgriPratiqueOeno },
                { registreEspagneStreamParameters.ArchiveAgriES ?? string.Empty, drmEsp.RegAgriES },
            });
        }

        public RegistreEspagneResponse ClotureEtSauvegardeRegistreDouaneDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters)
        {
            return Archiver(registreEspagneStreamParameters, drmEsp => new Dictionary<string, byte[]>
            {
                { registreEspagneStreamParameters.ArchiveDouaneMatierePremiere ?? string.Empty, drmEsp.RegDouaneMatierePremiere },
                { registreEspagneStreamParameters.ArchiveDouaneElaboration ?? string.Empty, drmEsp.RegDouaneElaboration },
                { registreEspagneStreamParameters.ArchiveDouaneProduitFini ?? string.Empty, drmEsp.RegDouaneProduitFini },
            });
        }

        private static RegistreEspagneResponse Archiver(RegistreEspagneStreamParameters parametres, Func<DRMEsp, Dictionary<string, byte[]>> registres)
        {
            var businessResult = new BusinessResult();
            DRMEsp drmEsp;
            using (var lu = new MemoryStream())
            {
                parametres.InStream.CopyTo(lu);
                lu.Position = 0;
                drmEsp = (DRMEsp)new DataContractSerializer(typeof(DRMEsp)).ReadObject(lu);
            }
            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreEspagneStreamingService)))
            {
                foreach (KeyValuePair<string, byte[]> registre in registres(drmEsp))
                {
                    if (registre.Key.Length == 0 || registre.Value == null)
                    {
                        continue;
                    }
                    using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCComptaMat.DRMEspArchive WHERE DomaineId = @DOMAINEID AND DRMId = @DRMID AND NomFichier = @NOMFICHIER;"
                        + " INSERT INTO GCComptaMat.DRMEspArchive (DomaineId, DRMId, EntrFiscId, NomFichier, Contenu) VALUES (@DOMAINEID, @DRMID, @ENTRFISCID, @NOMFICHIER, @CONTENU)"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DRMID", parametres.DrmId);
                        command.SetParam("ENTRFISCID", parametres.EntrFicId);
                        command.SetParam("NOMFICHIER", registre.Key);
                        command.SetParam("CONTENU", registre.Value);
                        command.ExecuteNonQuery();
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return new RegistreEspagneResponse { Br = businessResult };
        }
    }
}
