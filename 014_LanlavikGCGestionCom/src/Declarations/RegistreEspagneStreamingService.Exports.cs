// Missing from the first commit, written from its callers (part 005's Spanish agricultural and customs register exports, through
// IRegistreEspagneStreamingService, part 004). The register lines (DrmEspXML, DataContract-serialised in the response's stream):
// the warehouse's non-cancelled movement lines up to the period's end (MvtComptaMatDAL.ChargerLignesEntrFisc), the wines, the
// vintages, and
// the documents the movements were written from (GCGestCom.Document by its MvtComptaMatId), made into the registers asked for by
// part 004's RegistreEspagneLignesRules (which says what each column holds and which stay empty). The archive: the registers the
// screen wrote (a DRMEsp, DataContract-serialised in the request's stream) are kept with the definitive declaration, one row per
// register under the file name the screen gives. No file shows where; chosen: GCComptaMat.DRMEspArchive (DomaineId, DRMId,
// EntrFiscId, Registre, NomFichier, Contenu), Registre the register's RegistreEspagne value, a register's row replaced when
// archived again. A register the screen did not write (no bytes or no name) is not archived.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class RegistreEspagneStreamingService
    {
        public RegistreEspagneStreamResponse ChargerEntiteRegistreXML(RegistreEspGenFichierParameters registreEspGenFichierParameters)
        {
            var businessResult = new BusinessResult();
            var response = new RegistreEspagneStreamResponse { Br = businessResult, Stream = new MemoryStream() };
            List<VinAlc> vinsAlc = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, businessResult);
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            BusinessResult brCepages;
            List<Cepage> cepages = new ReferentielComptaMatService().ChargerListeCepage(out brCepages);
            businessResult.Merge(brCepages);
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            vinsAlc.ForEach(v => v.Cepage = v.CepageId.HasValue ? cepages.Find(c => c.Id == v.CepageId.Value) : null);
            BusinessResult brMillesimes;
            List<Millesime> millesimes = new MillesimeService().ChargerMillesime(out brMillesimes);
            businessResult.Merge(brMillesimes);
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(registreEspGenFichierParameters.EntrFiscId, registreEspGenFichierParameters.DateFin, businessResult);
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            Dictionary<Guid, DocumentRegistreEsp> documents = ChargerDocuments(registreEspGenFichierParameters.EntrFiscId, registreEspGenFichierParameters.DateFin, businessResult);
            if (!businessResult.IsSuccess)
            {
                return response;
            }
            DrmEspXML drmEspXml = RegistreEspagneLignesRules.Construire(lignes, vinsAlc, documents, registreEspGenFichierParameters.DateDebut,
                registreEspGenFichierParameters.DateFin, registreEspGenFichierParameters.RegistreARenvoyer, registreEspGenFichierParameters.Filtre, millesimes);
            new DataContractSerializer(typeof(DrmEspXML)).WriteObject(response.Stream, drmEspXml);
            response.Stream.Position = 0;
            return response;
        }

        /// <summary>The documents (GCGestCom.Document) written with the warehouse's movements dated up to dtFin, by movement id.</summary>
        private static Dictionary<Guid, DocumentRegistreEsp> ChargerDocuments(Guid entrFiscId, DateTime dtFin, BusinessResult businessResult)
        {
            var documents = new Dictionary<Guid, DocumentRegistreEsp>();
            using (var session = new GCDataAccessSession(businessResult, typeof(RegistreEspagneStreamingService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT D.Id, D.TypeDocument, D.NrDocument, D.MvtComptaMatId FROM GCGestCom.Document D"
                    + " WHERE D.DomaineId = @DOMAINEID AND D.MvtComptaMatId IN (SELECT MD.MvtComptaMatId FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " WHERE MD.DomaineId = @DOMAINEID AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DTFIN)"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DTFIN", dtFin);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            documents[(Guid)lecteur["MvtComptaMatId"]] = new DocumentRegistreEsp
                            {
                                Id = (Guid)lecteur["Id"],
                                TypeDocument = (lecteur["TypeDocument"] as string)?.Trim(),
                                NrDocument = lecteur["NrDocument"] as string,
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return documents;
        }

        public RegistreEspagneResponse ClotureEtSauvegardeRegistreAgriDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters)
        {
            return Archiver(registreEspagneStreamParameters, drmEsp => new List<Tuple<DeclarationCst.RegistreEspagne, string, byte[]>>
            {
                Tuple.Create(DeclarationCst.RegistreEspagne.AgriMiseEnBouteille, registreEspagneStreamParameters.ArchiveAgriMiseEnBouteille ?? string.Empty, drmEsp.RegAgriMiseEnBouteille),
                Tuple.Create(DeclarationCst.RegistreEspagne.AgriPratiqueOeno, registreEspagneStreamParameters.ArchiveAgriPratOenologique ?? string.Empty, drmEsp.RegAgriPratiqueOeno),
                Tuple.Create(DeclarationCst.RegistreEspagne.AgriES, registreEspagneStreamParameters.ArchiveAgriES ?? string.Empty, drmEsp.RegAgriES),
            });
        }

        public RegistreEspagneResponse ClotureEtSauvegardeRegistreDouaneDRMEspagne(RegistreEspagneStreamParameters registreEspagneStreamParameters)
        {
            return Archiver(registreEspagneStreamParameters, drmEsp => new List<Tuple<DeclarationCst.RegistreEspagne, string, byte[]>>
            {
                Tuple.Create(DeclarationCst.RegistreEspagne.DouaneMatierePremiere, registreEspagneStreamParameters.ArchiveDouaneMatierePremiere ?? string.Empty, drmEsp.RegDouaneMatierePremiere),
                Tuple.Create(DeclarationCst.RegistreEspagne.DouaneElaboration, registreEspagneStreamParameters.ArchiveDouaneElaboration ?? string.Empty, drmEsp.RegDouaneElaboration),
                Tuple.Create(DeclarationCst.RegistreEspagne.DouaneProduitFini, registreEspagneStreamParameters.ArchiveDouaneProduitFini ?? string.Empty, drmEsp.RegDouaneProduitFini),
            });
        }

        private static RegistreEspagneResponse Archiver(RegistreEspagneStreamParameters parametres, Func<DRMEsp, List<Tuple<DeclarationCst.RegistreEspagne, string, byte[]>>> registres)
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
                foreach (Tuple<DeclarationCst.RegistreEspagne, string, byte[]> registre in registres(drmEsp))
                {
                    if (registre.Item2.Length == 0 || registre.Item3 == null)
                    {
                        continue;
                    }
                    using (DataAccessCommand command = session.CreateSqlCommand("DELETE FROM GCComptaMat.DRMEspArchive WHERE DomaineId = @DOMAINEID AND DRMId = @DRMID AND Registre = @REGISTRE;"
                        + " INSERT INTO GCComptaMat.DRMEspArchive (DomaineId, DRMId, EntrFiscId, Registre, NomFichier, Contenu) VALUES (@DOMAINEID, @DRMID, @ENTRFISCID, @REGISTRE, @NOMFICHIER, @CONTENU)"))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DRMID", parametres.DrmId);
                        command.SetParam("ENTRFISCID", parametres.EntrFicId);
                        command.SetParam("REGISTRE", (int)registre.Item1);
                        command.SetParam("NOMFICHIER", registre.Item2);
                        command.SetParam("CONTENU", registre.Item3);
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
