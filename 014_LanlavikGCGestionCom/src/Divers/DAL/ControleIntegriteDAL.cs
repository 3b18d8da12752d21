/*
 * Stores and reads the integrity records (a sequence number NrEnregistrement, a fingerprint string
 * Empreinte and a system date DtSysteme) kept beside documents, VAT lines, cash movements,
 * refunds, payments, deleted documents, customer merges, history operations and sync entries. Each
 * method opens its own GCDataAccessSession bound to a BusinessResult, runs one parameterised
 * statement scoped to the domain returned by GCService.RenvoyerDomaine, and calls Complete only
 * while that result reports success. Save methods insert only when no row already holds the same
 * sequence number in the same scope. "Dernier" loaders return the highest-numbered record, list
 * loaders read a date range, and private helpers map reader rows into entities.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
    /// <summary>
    /// Contrôle d'integrité
    /// </summary>
    public static class ControleIntegriteDAL
    {
        #region Constantes
        private const string _requeteChargerControleIntegriteDocumentInformation = @"SELECT IDOC.DocumentId, IDOC.SiteId, IDOC.SocieteId, IDOC.ClientId, IDOC.Empreinte, IDOC.NrEnregistrement, IDOC.DtSysteme FROM GCGestCom.IntegriteDocument IDOC";

        private const string _requeteChargerControleIntegriteDocumentLigneTVA = @"SELECT ILT.Id, ILT.DocumentId, ILT.SiteId, ILT.Empreinte, ILT.NrEnregistrement, ILT.DtSysteme, ILT.TauxTva FROM GCGestCom.IntegriteLigneTVADocument ILT";
        #endregion

        #region Controle Integrite

        /// <summary>
        /// Sauvegarder le controle d'intégrité ControleIntegriteDocumentInformation
        /// </summary>
        /// <param name="ctrlIntegriteDocumentInformation"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteDocumentInformation(ControleIntegriteDocumentInformation ctrlIntegriteDocumentInformation)
        {
            // The result's Value starts at the bool default, false, and is only set to true
            // further down, so a false value with a successful result means the statement ran but
            // wrote nothing.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // The IF NOT EXISTS guard makes the insert conditional on the scope domain, société,
            // site and NrEnregistrement. Calling this twice with NrEnregistrement 42 for the same
            // site and société inserts one row; the second call skips the INSERT. DocumentId,
            // ClientId and Empreinte are not part of that test, so a second call with a different
            // document but the same number is skipped too.
            string request = @"IF NOT EXISTS ( SELECT NrEnregistrement FROM GCGestCom.IntegriteDocument WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND SiteId = @SITEID AND NrEnregistrement = @NRENREGISTREMENT) INSERT INTO GCGestCom.IntegriteDocument ( DomaineId, DocumentId, SiteId, SocieteId, ClientId, Empreinte, NrEnregistrement, DtSysteme) VALUES ( @DOMAINEID, @DOCUMENTID, @SITEID, @SOCIETEID, @CLIENTID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            // The session is built around the result object. The command below is created from
            // this session, and Complete is only called at the end of the block when that same
            // result still reports success.
            using (var dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    // The domain is never taken from the entity: every write and every lookup in
                    // this class uses the value from GCService, so records of other domains are
                    // neither matched by the guard nor returned by the loaders.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DOCUMENTID", ctrlIntegriteDocumentInformation.DocumentId);
                    // Entity names differ from column names here: SiteActionId is written to
                    // SiteId, EntrepriseFacturanteId to SocieteId and TiersId to ClientId.
                    // LireControleIntegriteDocumentInformationDepuisDataReader applies the reverse
                    // mapping when the rows are read back, so both sides must change together.
                    cmd.SetParam("SITEID", ctrlIntegriteDocumentInformation.SiteActionId);
                    cmd.SetParam("SOCIETEID", ctrlIntegriteDocumentInformation.EntrepriseFacturanteId);
                    cmd.SetParam("CLIENTID", ctrlIntegriteDocumentInformation.TiersId);
                    // Empreinte and NrEnregistrement are written exactly as supplied. Nothing here
                    // checks that the number follows the one returned by
                    // ChargerDernierControleIntegriteDocumentInformation; the only check is the
                    // duplicate guard in the SQL.
                    cmd.SetParam("EMPREINTE", ctrlIntegriteDocumentInformation.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", ctrlIntegriteDocumentInformation.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", ctrlIntegriteDocumentInformation.DtSysteme);

                    // ExecuteNonQuery reports the rows affected by the batch. The guarded INSERT
                    // affects one row when it runs and none when the guard skips it.
                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    // A count above zero is the only way Value becomes true. A skipped duplicate
                    // leaves Value false without being an error, which lets a caller tell an
                    // existing sequence number apart from a new insertion.
                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                // Complete is reached only when the result still reports success. On failure the
                // using block disposes the session without this call.
                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            // The result is returned whether or not anything was inserted. Callers read IsSuccess
            // for errors and Value for whether a row was added.
            return savesResult;
        }

        /// <summary>
        /// Sauvegarder le controle d'intégrité ControleIntegriteDocumentLigneTVA
        /// </summary>
        /// <param name="ctrlIntegriteDocumentLigneTVA"></param>
        public static BusinessResult<bool> SauverControleIntegriteDocumentLigneTVA(ControleIntegriteDocumentLigneTVA ctrlIntegriteDocumentLigneTVA)
        {
            // Same contract as SauverControleIntegriteDocumentInformation: Value stays false
            // unless the guarded insert added a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // The guard uses domain, société, site and NrEnregistrement, not the line Id or
            // DocumentId. Two VAT lines of one document therefore need distinct sequence numbers
            // in that scope. If a second line reused number 7, its insert would be skipped and
            // Value would stay false.
            string request = @"IF NOT EXISTS ( SELECT NrEnregistrement FROM GCGestCom.IntegriteLigneTVADocument WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND SiteId = @SITEID AND NrEnregistrement = @NRENREGISTREMENT) INSERT INTO GCGestCom.IntegriteLigneTVADocument ( DomaineId, Id, DocumentId, SiteId, SocieteId, Empreinte, NrEnregistrement, TauxTva, DtSysteme) VALUES ( @DOMAINEID, @ID, @DOCUMENTID, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @TAUXTVA, @DTSYSTEME)";

            using (var dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Id is the VAT line record's own identifier; DocumentId links it to its
                    // parent document. ChargerListeControleIntegriteDocumentLigneTVA(filtre) later
                    // groups the rows it reads by that DocumentId.
                    cmd.SetParam("ID", ctrlIntegriteDocumentLigneTVA.Id);
                    cmd.SetParam("DOCUMENTID", ctrlIntegriteDocumentLigneTVA.DocumentId);
                    cmd.SetParam("SITEID", ctrlIntegriteDocumentLigneTVA.SiteActionId);
                    cmd.SetParam("SOCIETEID", ctrlIntegriteDocumentLigneTVA.EntrepriseFacturanteId);
                    cmd.SetParam("EMPREINTE", ctrlIntegriteDocumentLigneTVA.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", ctrlIntegriteDocumentLigneTVA.NrEnregistrement);
                    // TauxTVA is stored as given. On the way back,
                    // LireControleIntegriteDocumentLigneTVADepuisDataReader passes the rate it
                    // reads through RetirerZerosInutilesDecimal before assigning it.
                    cmd.SetParam("TAUXTVA", ctrlIntegriteDocumentLigneTVA.TauxTVA);
                    cmd.SetParam("DTSYSTEME", ctrlIntegriteDocumentLigneTVA.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    // True only when the guarded insert really wrote the line. A duplicate
                    // sequence number gives a successful result whose Value is false.
                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                // As for the document record, the session is completed only on success.
                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger ControleIntegriteDocumentInformation
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="societeId"></param>
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteDocumentInformation> ChargerDernierControleIntegriteDocumentInformation(Guid siteId, Guid societeId)
        {
            // Value is only assigned when a row is found, so an empty scope gives a result with no
            // value rather than an error.
            BusinessResult<ControleIntegriteDocumentInformation> loadResult = new BusinessResult<ControleIntegriteDocumentInformation>();
            // TOP 1 with ORDER BY NrEnregistrement DESC returns the row with the highest sequence
            // number for this site and société in the current domain. With rows numbered 1, 2 and
            // 3, it returns number 3 and its Empreinte. Only these two columns are selected, so
            // every other property of the returned entity keeps its default.
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM GCGestCom.IntegriteDocument WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID AND SocieteId = @SOCIETEID ORDER BY NrEnregistrement DESC";
            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // When the scope has no record yet, Read returns false and Value is never
                        // assigned. A caller asking for the first record of a new site or société
                        // must handle that absent value.
                        if (dataReader.Read())
                        {
                            // The entity is built from the two selected columns only. DocumentId,
                            // site, société, client and DtSysteme are not filled here, even though
                            // the table holds them.
                            loadResult.Value = new ControleIntegriteDocumentInformation
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                // A read-only query still goes through Complete on success, like every method of
                // this class.
                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            // The returned result carries either the latest record or no value. Both cases can
            // report success.
            return loadResult;
        }

        /// <summary>
        /// Charger ControleIntegriteDocumentLigneTVA
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="societeId"></param>
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteDocumentLigneTVA> ChargerDernierControleIntegriteDocumentLigneTVA(Guid siteId, Guid societeId)
        {
            // Same shape as the document lookup, but on the VAT-line table, whose highest
            // NrEnregistrement is computed independently of the document table.
            BusinessResult<ControleIntegriteDocumentLigneTVA> loadResult = new BusinessResult<ControleIntegriteDocumentLigneTVA>();
            // The ordering is on NrEnregistrement, not on DtSysteme. If rows 5 and 6 were stamped
            // out of time order, row 6 would still be returned.
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM GCGestCom.IntegriteLigneTVADocument WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID AND SocieteId = @SOCIETEID ORDER BY NrEnregistrement DESC";
            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // No row leaves Value unassigned, as in the document variant.
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteDocumentLigneTVA
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteDocumentInformation
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteDocumentInformation>> ChargerListeControleIntegriteDocumentInformation(ControleIntegriteFiltre filtre)
        {
            // This result holds a list; it is filled row by row while the reader advances.
            BusinessResult<List<ControleIntegriteDocumentInformation>> loadResult = new BusinessResult<List<ControleIntegriteDocumentInformation>>();
            // Value is set to an empty list before the query runs, so a date range with no records
            // yields an empty list rather than no value, and Add below always has a list to work
            // on.
            loadResult.Value = new List<ControleIntegriteDocumentInformation>();

            // BETWEEN includes both bounds. With DtDebut at 08:00 and DtFin at 18:00 of the same
            // day, a record stamped 18:00 is returned and one stamped 18:01 is not. The filter
            // uses the société but no site, so records of every site of that société come back
            // together.
            string request = @"SELECT IDOC.DocumentId, IDOC.SiteId, IDOC.SocieteId, IDOC.ClientId, IDOC.Empreinte, IDOC.NrEnregistrement, IDOC.DtSysteme FROM GCGestCom.IntegriteDocument IDOC WHERE IDOC.DomaineId = @DOMAINEID AND IDOC.SocieteId = @SOCIETEID AND IDOC.DtSysteme BETWEEN @DTDEBUT AND @DTFIN";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (var cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Each row in the date range becomes one list item, in the order the
                        // reader returns them. The query has no ORDER BY, so that order is not
                        // guaranteed to follow NrEnregistrement.
                        while (dataReader.Read())
                        {
                            // The shared reader helper fills all seven selected columns, unlike
                            // the "Dernier" loaders, which only fill the sequence number and
                            // fingerprint.
                            ControleIntegriteDocumentInformation controleIntegriteDocumentInformation = LireControleIntegriteDocumentInformationDepuisDataReader(dataReader);

                            loadResult.Value.Add(controleIntegriteDocumentInformation);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Renvoit le contrôle d'intégrité ControleIntegriteDocumentInformation
        /// </summary>
        /// <param name="documentId">documentId</param>
        /// <returns></returns>
        internal static BusinessResult<ControleIntegriteDocumentInformation>
            ChargerControleIntegriteDocumentInformation(Guid documentId)
        {
            // Lookup by DocumentId within the domain, without site or société; Value stays
            // unassigned when the document has no integrity record.
            BusinessResult<ControleIntegriteDocumentInformation> loadResult = new BusinessResult<ControleIntegriteDocumentInformation>();

            // The query can match several rows if a DocumentId was recorded more than once. Only
            // the first row read is kept, because the reader is advanced once.
            string request = @"SELECT IDOC.DocumentId, IDOC.SiteId, IDOC.SocieteId, IDOC.ClientId, IDOC.Empreinte, IDOC.NrEnregistrement, IDOC.DtSysteme FROM GCGestCom.IntegriteDocument IDOC WHERE IDOC.DomaineId = @DOMAINEID AND IDOC.DocumentId = @DOCUMENTID";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (var cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DOCUMENTID", documentId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // The single Read means at most one record is mapped, and no row leaves
                        // Value unassigned.
                        if (dataReader.Read())
                        {
                            ControleIntegriteDocumentInformation controleIntegriteDocumentInformation = LireControleIntegriteDocumentInformationDepuisDataReader(dataReader);
                            loadResult.Value = controleIntegriteDocumentInformation;
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Lire les données du ControleIntegriteDocumentInformation depuis le dataReader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static ControleIntegriteDocumentInformation
           LireControleIntegriteDocumentInformationDepuisDataReader(IDataReader reader)
        {
            // Maps one row carrying the seven columns the document queries of this class select:
            // NrEnregistrement, Empreinte, SiteId, SocieteId, ClientId, DtSysteme and DocumentId.
            // Columns are looked up by name, so any query feeding this helper must select those
            // names. SiteId goes to SiteActionId, SocieteId to EntrepriseFacturanteId and ClientId
            // to TiersId, mirroring the save method. The reader must already be positioned on a
            // row by the caller's Read.
            ControleIntegriteDocumentInformation controleIntegriteDocumentInformation =
                new ControleIntegriteDocumentInformation
                {
                    NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement"),
                    Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte"),
                    SiteActionId = DataReaderHelper.GetGuidValue(reader, "SiteId"),
                    EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(reader, "SocieteId"),
                    TiersId = DataReaderHelper.GetGuidValue(reader, "ClientId"),
                    DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme"),
                    DocumentId = DataReaderHelper.GetGuidValue(reader, "DocumentId")
                };

            return controleIntegriteDocumentInformation;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteDocumentLigneTVA
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, List<ControleIntegriteDocumentLigneTVA>>>
            ChargerListeControleIntegriteDocumentLigneTVA(ControleIntegriteFiltre filtre)
        {
            // The result maps each DocumentId to the VAT-line integrity records of that document.
            BusinessResult<Dictionary<Guid, List<ControleIntegriteDocumentLigneTVA>>> loadResult =
                new BusinessResult<Dictionary<Guid, List<ControleIntegriteDocumentLigneTVA>>>();
            // An empty dictionary is assigned first, so a range without VAT-line records returns
            // an empty dictionary instead of no value.
            loadResult.Value = new Dictionary<Guid, List<ControleIntegriteDocumentLigneTVA>>();

            // Same inclusive BETWEEN on DtSysteme and the same société filter as the document
            // list. SocieteId is used in the filter but not selected, so the entities built here
            // leave EntrepriseFacturanteId unset; only the documentId overload below reads it.
            string request = @"SELECT ILT.Id, ILT.DocumentId, ILT.SiteId, ILT.Empreinte, ILT.NrEnregistrement, ILT.DtSysteme, ILT.TauxTva FROM GCGestCom.IntegriteLigneTVADocument ILT WHERE ILT.DomaineId = @DOMAINEID AND ILT.SocieteId = @SOCIETEID AND ILT.DtSysteme BETWEEN @DTDEBUT AND @DTFIN";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (var cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVA = LireControleIntegriteDocumentLigneTVADepuisDataReader(dataReader);

                            // Groups rows by parent document. Rows for document A at rates 20 and
                            // 5.5, and for document B at 20, give A mapped to two entries and B to
                            // one, each list in reader order. The first row of a document creates
                            // its list; later rows append to it.
                            if (!loadResult.Value.ContainsKey(controleIntegriteDocumentLigneTVA.DocumentId))
                            {
                                // A new list is created holding the current row, so no key is ever
                                // mapped to an empty list.
                                loadResult.Value[controleIntegriteDocumentLigneTVA.DocumentId] =
                                    new List<ControleIntegriteDocumentLigneTVA> { controleIntegriteDocumentLigneTVA };
                            }
                            else
                            {
                                // Appends to the list created by the first row of the same
                                // DocumentId.
                                loadResult.Value[controleIntegriteDocumentLigneTVA.DocumentId].
                                    Add(controleIntegriteDocumentLigneTVA);
                            }
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Renvoit la liste des ControleIntegriteDocumentLigneTVA
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteDocumentLigneTVA>>
            ChargerListeControleIntegriteDocumentLigneTVA(Guid documentId)
        {
            // Value starts as an empty list, so a document without VAT-line records returns an
            // empty list.
            BusinessResult<List<ControleIntegriteDocumentLigneTVA>> loadResult = new BusinessResult<List<ControleIntegriteDocumentLigneTVA>>();
            loadResult.Value = new List<ControleIntegriteDocumentLigneTVA>();

            // This overload adds ILT.SocieteId to the selected columns and filters by DocumentId
            // within the domain only, with no site, société or date condition.
            string request = @" SELECT ILT.Id, ILT.DocumentId, ILT.SiteId, ILT.Empreinte, ILT.NrEnregistrement, ILT.DtSysteme, ILT.TauxTva, ILT.SocieteId FROM GCGestCom.IntegriteLigneTVADocument ILT WHERE ILT.DomaineId = @DOMAINEID AND ILT.DocumentId = @DOCUMENTID";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (var cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DOCUMENTID", documentId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVA = LireControleIntegriteDocumentLigneTVADepuisDataReader(dataReader);

                            // The shared helper does not read SocieteId, so EntrepriseFacturanteId
                            // is filled here from the extra column this query selects. Without
                            // this line the entities returned by this overload would lack their
                            // société, as the filtered list's entities do.
                            controleIntegriteDocumentLigneTVA.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                            loadResult.Value.Add(controleIntegriteDocumentLigneTVA);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Lire les données du ControleIntegriteDocumentLigneTVA depuis le dataReader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static ControleIntegriteDocumentLigneTVA LireControleIntegriteDocumentLigneTVADepuisDataReader(IDataReader reader)
        {
            // Maps a VAT-line row by column name: Id, NrEnregistrement, Empreinte, SiteId into
            // SiteActionId, DtSysteme, DocumentId and TauxTva. The rate is passed through
            // RetirerZerosInutilesDecimal. SocieteId is not read here; the documentId overload of
            // the list loader fills it itself. The reader must already be on a row.
            ControleIntegriteDocumentLigneTVA ctrlIntegriteDocumentLigneTVA =
                new ControleIntegriteDocumentLigneTVA
                {
                    Id = DataReaderHelper.GetGuidValue(reader, "Id"),
                    NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement"),
                    Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte"),
                    SiteActionId = DataReaderHelper.GetGuidValue(reader, "SiteId"),
                    DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme"),
                    DocumentId = DataReaderHelper.GetGuidValue(reader, "DocumentId"),
                    TauxTVA = DataReaderHelper.GetValue<decimal>(reader, "TauxTva").RetirerZerosInutilesDecimal()
                };

            return ctrlIntegriteDocumentLigneTVA;
        }

        /// <summary>
        /// Charge le nombre d'empreinte sur l'ensemble des documents
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<int> ChargerNombreEmpreintesDocuments()
        {
            // An int result that receives the count of document integrity records.
            BusinessResult<int> loadResult = new BusinessResult<int>();

            // COUNT(DocumentId) counts the rows whose DocumentId is not null across every site and
            // société of the domain. An aggregate without GROUP BY always returns exactly one row,
            // so an empty table yields 0 rather than no row.
            string request = @"SELECT Count(IDOC.DocumentId) as NbEmpreintes FROM GCGestCom.IntegriteDocument IDOC WHERE IDOC.DomaineId = @DOMAINEID";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (var cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // This Read always finds the single aggregate row, so Value is assigned
                        // whenever the query itself runs.
                        if (dataReader.Read())
                        {
                            loadResult.Value = DataReaderHelper.GetValue<int>(dataReader, "NbEmpreintes");
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité TPV Mouvement espèce
        /// </summary>
        /// <param name="controleIntegriteTPVMvtEspece"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteTPVMvtEspece(ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece)
        {
            // Value stays false unless the guarded insert adds a row, as in the other save
            // methods.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Duplicate guard on domain, société, site and NrEnregistrement. The movement's own
            // identifier is stored as TPVMvtEspeceId, which
            // ChargerListeControleIntegriteTPVMvtEspece uses to join integrity rows back to their
            // movements.
            string request = @"IF NOT EXISTS ( SELECT NrEnregistrement FROM GCGestCom.IntegriteTPVMvtEspece WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND SiteId = @SITEID AND NrEnregistrement = @NRENREGISTREMENT) INSERT INTO GCGestCom.IntegriteTPVMvtEspece ( DomaineId, TPVMvtEspeceId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme) VALUES( @DOMAINEID, @TPVMVTESPECEID, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The entity's Id is the cash movement identifier, not a separate integrity
                    // row id.
                    cmd.SetParam("TPVMVTESPECEID", controleIntegriteTPVMvtEspece.Id);
                    // This entity exposes SiteId and SocieteId under their column names, unlike
                    // the document entities, which use SiteActionId and EntrepriseFacturanteId.
                    cmd.SetParam("SITEID", controleIntegriteTPVMvtEspece.SiteId);
                    cmd.SetParam("SOCIETEID", controleIntegriteTPVMvtEspece.SocieteId);
                    cmd.SetParam("EMPREINTE", controleIntegriteTPVMvtEspece.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", controleIntegriteTPVMvtEspece.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteTPVMvtEspece.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charge le dernier contrôle d'intégrité sur un mouvement d'espèce
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param>
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteTPVMvtEspece>
            ChargerDernierControleIntegriteTPVMvtEspece(Guid siteId, Guid societeId)
        {
            // Value is assigned only when the cash-movement integrity table has a row for the site
            // and société.
            BusinessResult<ControleIntegriteTPVMvtEspece> loadResult = new BusinessResult<ControleIntegriteTPVMvtEspece>();

            // The two string pieces form one statement. The leading space of the second piece
            // keeps @SITEID and AND apart; without it the SQL would read "@SITEIDAND".
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM GCGestCom.IntegriteTPVMvtEspece WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID " +
                " AND SocieteId = @SOCIETEID ORDER BY NrEnregistrement DESC";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only NrEnregistrement and Empreinte are mapped. The movement Id, site
                        // and dates stay at their defaults on the returned entity.
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteTPVMvtEspece
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Charge la liste des contrôles d'intégrité sur les mouvements d'espèces
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteTPVMvtEspece>>
            ChargerListeControleIntegriteTPVMvtEspece(ControleIntegriteFiltre filtre)
        {
            // This result is given its list only at the end, and only on success.
            BusinessResult<List<ControleIntegriteTPVMvtEspece>> loadResult = new BusinessResult<List<ControleIntegriteTPVMvtEspece>>();
            // Rows are collected into this local list. It is published to Value only after the
            // session reports success, so a failure while reading leaves Value unassigned rather
            // than partly filled.
            List<ControleIntegriteTPVMvtEspece> values = new List<ControleIntegriteTPVMvtEspece>();
            //Etape 0 Initialisation de la requête
            StringBuilder request = new StringBuilder();
            // The query starts from the cash movements and left-joins their integrity rows, so a
            // movement that never received a fingerprint is still returned, with null integrity
            // columns.
            request.Append(@"SELECT TPVMvtEspece.TPVCaisseId, TPVMvtEspece.CollaborateurTiersId,");
            request.Append(@" TPVMvtEspece.Dt, TPVMvtEspece.Id, TPVMvtEspece.TPVJourneeCaisseId,");
            request.Append(@" TPVMvtEspece.Libelle, TPVMvtEspece.Mt, TPVMvtEspece.TPVMvtEspeceSensId,");
            // SiteId is taken from the integrity table while SocieteId comes from the movement.
            // For a movement without an integrity row, SiteId is therefore null, and the reader
            // only reads it when Empreinte is present.
            request.Append(@" IntegriteTPVMvtEspece.SiteId, TPVMvtEspece.SocieteId,TPVMvtEspece.TypeMvtEspeceId,");
            request.Append(@" IntegriteTPVMvtEspece.DtSysteme, IntegriteTPVMvtEspece.Empreinte, IntegriteTPVMvtEspece.NrEnregistrement, TPVMvtEspece.TauxTva ");
            request.Append(@" FROM GCGestCom.TPVMvtEspece");
            // LEFT JOIN keeps every movement of the range; an INNER JOIN here would drop the
            // unsigned movements the reader marks with NrEnregistrement 0.
            request.Append(@" LEFT JOIN GCGestCom.IntegriteTPVMvtEspece");
            // The join matches on domain, movement id and société together. An integrity row
            // stored under another SocieteId than its movement does not attach, and the movement
            // then appears as having no fingerprint.
            request.Append(@" ON TPVMvtEspece.DomaineId = IntegriteTPVMvtEspece.DomaineId");
            request.Append(@" AND TPVMvtEspece.Id= IntegriteTPVMvtEspece.TPVMvtEspeceId");
            request.Append(@" AND TPVMvtEspece.SocieteId = IntegriteTPVMvtEspece.SocieteId");
            request.Append(@" WHERE TPVMvtEspece.DomaineId = @DOMAINEID");
            // The range uses the movement's own DtSysteme, with both bounds inclusive, not the
            // integrity row's DtSysteme.
            request.Append(@" AND TPVMvtEspece.SocieteId= @ENTREPRISEFACTURANTEID");
            request.Append(@" AND TPVMvtEspece.DtSysteme>=@DATEDEBUT AND TPVMvtEspece.DtSysteme<=@DATEFIN");
            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DATEDEBUT", filtre.DtDebut);
                    cmd.SetParam("DATEFIN", filtre.DtFin);
                    cmd.SetParam("ENTREPRISEFACTURANTEID", filtre.SocieteId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Each row is mapped by ChargerIntegriteTPVMvtEspeceDepuisDataReader
                            // and added in reader order.
                            values.Add(ChargerIntegriteTPVMvtEspeceDepuisDataReader(dataReader));
                        }
                    }
                }

                // Value and Complete both depend on success. On failure values is discarded, even
                // if some rows were read.
                if (loadResult.IsSuccess)
                {
                    // The local list is handed over only here, so callers never see a partly read
                    // list on a successful result.
                    loadResult.Value = values;
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger l'élément ControleIntegriteTPVMvtEspece depuis datareader
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private static ControleIntegriteTPVMvtEspece ChargerIntegriteTPVMvtEspeceDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Movement columns are always read. The integrity columns depend on Empreinte, which
            // is null whenever the left join found no integrity row.
            ControleIntegriteTPVMvtEspece entityMvtEspece = new ControleIntegriteTPVMvtEspece();
            entityMvtEspece.CaisseId = dataReader.GetGuidValue("TPVCaisseId");
            entityMvtEspece.CollaborateurId = dataReader.GetGuidValue("CollaborateurTiersId");
            // The movement date Dt goes into DtMvt, separate from DtSysteme, which comes from the
            // integrity row.
            entityMvtEspece.DtMvt = dataReader.GetValue<DateTime>("Dt");
            entityMvtEspece.Empreinte = dataReader.GetStringValue("Empreinte");
            entityMvtEspece.Id = dataReader.GetGuidValue("Id");
            entityMvtEspece.JourneeCaisseId = dataReader.GetGuidValue("TPVJourneeCaisseId");
            entityMvtEspece.Libelle = dataReader.GetStringValue("Libelle");
            // The amount Mt becomes Montant after RetirerZerosInutilesDecimal; the direction
            // TPVMvtEspeceSensId is kept as a string in SensEspece.
            entityMvtEspece.Montant = dataReader.GetValue<decimal>("Mt").RetirerZerosInutilesDecimal();
            entityMvtEspece.SensEspece = dataReader.GetStringValue("TPVMvtEspeceSensId");
            entityMvtEspece.SocieteId = dataReader.GetGuidValue("SocieteId");
            entityMvtEspece.TypeMvtEspeceId = dataReader.GetStringValue("TypeMvtEspeceId");
            // TauxTva is read as a nullable decimal because the column may be null. A null rate
            // stays null, and only a present value is passed through RetirerZerosInutilesDecimal.
            entityMvtEspece.TauxTva = dataReader.GetNullableValue<decimal>("TauxTva");
            // HasValue guards the call: RetirerZerosInutilesDecimal is applied to the decimal
            // itself, so the null case is skipped here.
            if (entityMvtEspece.TauxTva.HasValue)
            {
                entityMvtEspece.TauxTva = entityMvtEspece.TauxTva.Value.RetirerZerosInutilesDecimal();
            }
            // A non-empty Empreinte means the left join matched. In that case NrEnregistrement,
            // DtSysteme and SiteId are read from the integrity columns. A null or empty
            // fingerprint skips them, since they are null in that row.
            if (!((StringHelper.IsNullOrEmpty(entityMvtEspece.Empreinte))))
            {
                entityMvtEspece.NrEnregistrement = dataReader.GetValue<int>("NrEnregistrement");
                entityMvtEspece.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme");
                entityMvtEspece.SiteId = dataReader.GetGuidValue("SiteId");
            }
            else
            {
                // Zero marks a movement without an integrity record; DtSysteme and SiteId keep
                // their defaults in this branch.
                entityMvtEspece.NrEnregistrement = 0;
            }


            return entityMvtEspece;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un Documentsupprimé
        /// </summary>
        /// <param name="controleIntegriteDocumentSupprime">DocumentSupprime</param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteDocumentSupprime(ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime)
        {
            // False unless the guarded insert for the deleted document adds a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Guard on domain, société, site and NrEnregistrement in the deleted-document
            // integrity table. DocumentSupprimeId links the record to its row in
            // GCGestCom.DocumentSupprime, which the list loader joins on.
            string request = @"IF NOT EXISTS (
 SELECT NrEnregistrement
 FROM GCGestCom.IntegriteDocumentSupprime
WHERE DomaineId = @DOMAINEID
     AND SocieteId = @SOCIETEID
     AND SiteId = @SITEID
     AND NrEnregistrement = @NRENREGISTREMENT)
 INSERT INTO GCGestCom.IntegriteDocumentSupprime (
 DomaineId, DocumentSupprimeId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme)
 VALUES (
 @DOMAINEID, @DOCUMENTSUPPRIMEID, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // ActionSiteId is written to SiteId and EntrepriseFacturanteId to SocieteId.
                    // CreerControleIntegriteDocumentSupprimeDepuisReader maps SiteId back to
                    // ActionSiteId and the deleted document's société to EntrepriseFacturanteId.
                    cmd.SetParam("DOCUMENTSUPPRIMEID", controleIntegriteDocumentSupprime.DocumentSupprimeId);
                    cmd.SetParam("SITEID", controleIntegriteDocumentSupprime.ActionSiteId);
                    cmd.SetParam("SOCIETEID", controleIntegriteDocumentSupprime.EntrepriseFacturanteId);
                    cmd.SetParam("EMPREINTE", controleIntegriteDocumentSupprime.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", controleIntegriteDocumentSupprime.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteDocumentSupprime.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger le dernier contrôle d'intégrité sur un Documentsupprimé
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param> 
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteDocumentSupprime>
            ChargerDernierControleIntegriteDocumentSupprime(Guid siteId, Guid societeId)
        {
            // Value is set only when the site and société already have a deleted-document record.
            BusinessResult<ControleIntegriteDocumentSupprime> loadResult = new BusinessResult<ControleIntegriteDocumentSupprime>();

            // Same highest-number lookup as the other "Dernier" methods, on the deleted-document
            // table. Only NrEnregistrement and Empreinte are returned.
            string request = @"SELECT TOP 1 NrEnregistrement, Empreinte 
                FROM GCGestCom.IntegriteDocumentSupprime 
               WHERE DomaineId = @DOMAINEID
                 AND SiteId = @SITEID
                 AND SocieteId = @SOCIETEID
            ORDER BY NrEnregistrement DESC ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);


                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteDocumentSupprime
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        ///  Charger la liste des contrôles d'intégrité sur les documents supprimés
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteDocumentSupprime>>
            ChargerListeControleIntegriteDocumentSupprime(ControleIntegriteFiltre filtre)
        {
            // Value is an empty list from the start, so a range without deleted documents returns
            // an empty list.
            BusinessResult<List<ControleIntegriteDocumentSupprime>> loadResult = new BusinessResult<List<ControleIntegriteDocumentSupprime>>();
            loadResult.Value = new List<ControleIntegriteDocumentSupprime>();
            //Etape 0 Initialisation de la requête
            string request = @" SELECT Id, Adresse, DateSuppression, MontantTVA, MontantTTC, TypeDocument, NrDocument, DocSup.SocieteId AS EntrFactId, " +
        " DocumentSupprimeId, SiteId, Empreinte, NrEnregistrement, DtSysteme, Commentaire " +
        "  FROM GCGestCom.DocumentSupprime DocSup " +
        " LEFT JOIN GCGestCom.IntegriteDocumentSupprime IntDoc " +
        "   ON DocSup.DomaineId = IntDoc.DomaineId " +
        "  AND IntDoc.DocumentSupprimeId = DocSup.Id " +
        " WHERE @DOMAINEID = DocSup.DomaineId " +
        " AND @DTDEBUT<=DateSuppression AND DateSuppression<=@DTFIN" +
        " AND DocSup.SocieteId=@ENTREPRISEFACTURANTEID";
            // The query starts from DocumentSupprime and left-joins integrity rows on domain and
            // id only, so deleted documents without a fingerprint are still listed. The range is
            // on DateSuppression, inclusive at both ends, and the société filter applies to the
            // deleted document. Its SocieteId is aliased EntrFactId because the integrity table
            // also has a SocieteId column.
            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);
                    cmd.SetParam("ENTREPRISEFACTURANTEID", filtre.SocieteId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Each deleted document becomes one entity, whether or not it has an
                            // integrity record.
                            ControleIntegriteDocumentSupprime integrite = CreerControleIntegriteDocumentSupprimeDepuisReader(dataReader);
                            loadResult.Value.Add(integrite);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Créer un element LIGNESUPPRIMEE depuis reader
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns></returns>
        private static ControleIntegriteDocumentSupprime CreerControleIntegriteDocumentSupprimeDepuisReader(IDataReader reader)
        {
            // Identity, address, deletion date, system date, both amounts, site and Empreinte are
            // read for every row. SiteId and DtSysteme come from the joined integrity row, so they
            // are null-backed when no row matched.
            ControleIntegriteDocumentSupprime ControleIntegriteDocumentSupprime = new ControleIntegriteDocumentSupprime
            {
                DocumentSupprimeId = DataReaderHelper.GetGuidValue(reader, "Id"),
                AdresseTiers = DataReaderHelper.GetStringValue(reader, "Adresse"),
                DtSuppression = DataReaderHelper.GetValue<DateTime>(reader, "DateSuppression"),
                DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme"),
                MontantTVA = DataReaderHelper.GetValue<decimal>(reader, "MontantTVA"),
                MontantTTC = DataReaderHelper.GetValue<decimal>(reader, "MontantTTC"),
                ActionSiteId = DataReaderHelper.GetGuidValue(reader, "SiteId"),
                Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte")
            };
            // Only a non-null Empreinte fills société, document number, sequence number, type and
            // comment. The test is for null only, so an empty-string Empreinte still enters this
            // branch.
            if (ControleIntegriteDocumentSupprime.Empreinte != null)
            {
                ControleIntegriteDocumentSupprime.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(reader, "EntrFactId");
                ControleIntegriteDocumentSupprime.NrDocument = DataReaderHelper.GetStringValue(reader, "NrDocument");
                ControleIntegriteDocumentSupprime.NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement");
                ControleIntegriteDocumentSupprime.TypeDocument = DataReaderHelper.GetStringValue(reader, "TypeDocument");
                ControleIntegriteDocumentSupprime.Commentaire = DataReaderHelper.GetStringValue(reader, "Commentaire");
            }

            // Both amounts go through RetirerZerosInutilesDecimal after the object is built, on
            // both branches.
            ControleIntegriteDocumentSupprime.MontantTTC = ControleIntegriteDocumentSupprime.MontantTTC.RetirerZerosInutilesDecimal();
            ControleIntegriteDocumentSupprime.MontantTVA = ControleIntegriteDocumentSupprime.MontantTVA.RetirerZerosInutilesDecimal();

            return ControleIntegriteDocumentSupprime;
        }

        /// <summary>
        /// Charger le contrôle d'intégrité ControleIntegriteJournalisationFusionClient
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteJournalisationFusionClient> ChargerDernierControleIntegriteJournalisationFusionClient()
        {
            // Value is assigned only when the domain has at least one merge record.
            BusinessResult<ControleIntegriteJournalisationFusionClient> loadResult = new BusinessResult<ControleIntegriteJournalisationFusionClient>();
            // Scoped by domain only, with no site or société, so the highest NrEnregistrement
            // across the whole domain's merge log is returned.
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM Commun.IntegriteTiersFusion WHERE DomaineId = @DOMAINEID ORDER BY NrEnregistrement DESC";

            using (var dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value =
                                new ControleIntegriteJournalisationFusionClient
                                {
                                    NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                    Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte"),
                                };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur une fusion client
        /// </summary>
        /// <param name="controleIntegriteJournalisationFusionClient"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteJournalisationFusionClient(ControleIntegriteJournalisationFusionClient controleIntegriteJournalisationFusionClient)
        {
            // Value stays false unless the guarded insert adds the merge record.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // The guard checks only domain and NrEnregistrement, matching the domain-wide scope of
            // the "Dernier" lookup above. A number already used anywhere in the domain makes the
            // insert skip.
            string request = "IF NOT EXISTS ( SELECT NrEnregistrement FROM Commun.IntegriteTiersFusion WHERE DomaineId = @DOMAINEID AND NrEnregistrement = @NRENREGISTREMENT) INSERT INTO Commun.IntegriteTiersFusion ( DomaineId, TiersFusionId, Empreinte, NrEnregistrement, DtSysteme) VALUES( @DOMAINEID, @TIERSFUSIONID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The entity's Id is the merge identifier, stored as TiersFusionId, which the
                    // list loader joins on.
                    cmd.SetParam("TIERSFUSIONID", controleIntegriteJournalisationFusionClient.Id);
                    cmd.SetParam("EMPREINTE", controleIntegriteJournalisationFusionClient.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", controleIntegriteJournalisationFusionClient.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteJournalisationFusionClient.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }

                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            return savesResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteJournalisationFusionClient
        /// </summary>
        /// <param name="filtre">Filtre ControleIntegriteFiltre</param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteJournalisationFusionClient>>
            ChargerListeControleIntegriteJournalisationFusionClient(ControleIntegriteFiltre filtre)
        {
            // Value receives the list only on success at the end.
            BusinessResult<List<ControleIntegriteJournalisationFusionClient>> loadResult = new BusinessResult<List<ControleIntegriteJournalisationFusionClient>>();
            // Local list, published only after success, as in the cash-movement list.
            List<ControleIntegriteJournalisationFusionClient> values = new List<ControleIntegriteJournalisationFusionClient>();
            // Etape 0 : Init de la requete
            string request = @"SELECT tf.Id, tf.AncienTiersId, tf.NouveauTiersId, tf.[Date], itf.NrEnregistrement, itf.DtSysteme, itf.Empreinte FROM Commun.TiersFusion tf LEFT JOIN Commun.IntegriteTiersFusion itf ON tf.Id = itf.TiersFusionId AND tf.DomaineId = itf.DomaineId WHERE tf.DomaineId = @DOMAINEID AND tf.[Date] >= @DATEDEBUT AND tf.[Date] <= @DATEFIN";
            // Left join from Commun.TiersFusion to its integrity rows, so merges without a
            // fingerprint are listed too. Only the domain and the merge's [Date] within inclusive
            // bounds filter the rows; filtre.SocieteId is not used by this query.
            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DATEDEBUT", filtre.DtDebut);
                    cmd.SetParam("DATEFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        if (loadResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                values.Add(CreerContoleIntegriteFusionClientDepuisDataReader(dataReader));
                            }
                        }


                    }
                }

                // The list is handed over and the session completed together, so a failing result
                // never carries a list.
                if (loadResult.IsSuccess)
                {
                    loadResult.Value = values;
                    dataAccessObject.Complete();
                }
            }


            return loadResult;
        }

        /// <summary>
        /// Créer un element <see cref="ControleIntegriteJournalisationFusionClient"/> depuis reader
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns></returns>
        private static ControleIntegriteJournalisationFusionClient CreerContoleIntegriteFusionClientDepuisDataReader(DataAccessReaderResult reader)
        {

            // Merge identity, old and new client, and merge date are always mapped. The integrity
            // fields are added only when a fingerprint exists.
            ControleIntegriteJournalisationFusionClient contoleIntegriteFusionClient = new ControleIntegriteJournalisationFusionClient
            {
                Id = DataReaderHelper.GetGuidValue(reader, "Id"),
                AncienClientId = DataReaderHelper.GetGuidValue(reader, "AncienTiersId"),
                NouvelClientId = DataReaderHelper.GetGuidValue(reader, "NouveauTiersId"),
                DtFusion = DataReaderHelper.GetValue<DateTime>(reader, "Date")
            };
            // Empreinte is read once into a local to decide whether the left join matched.
            string empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte");
            // Si le document ancien date on ne charge rien
            if (!string.IsNullOrWhiteSpace(empreinte))
            {
                // A whitespace-only Empreinte counts as missing here, like null or empty. In that
                // case NrEnregistrement, DtSysteme and Empreinte all keep their defaults.
                contoleIntegriteFusionClient.NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement");
                contoleIntegriteFusionClient.DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme");
                contoleIntegriteFusionClient.Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte");
            }

            return contoleIntegriteFusionClient;
        }


        /// <summary>
        /// Charge le dernier contrôle d'intégrité sur un ControleIntegriteReglement
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param>
        /// <returns></returns>
        internal static BusinessResult<ControleIntegriteReglement>
            ChargerDernierControleIntegriteReglement(Guid siteId, Guid societeId)
        {
            // Value is set only if the site and société have a payment integrity record.
            BusinessResult<ControleIntegriteReglement> loadResult = new BusinessResult<ControleIntegriteReglement>();

            // Highest NrEnregistrement for the site and société in the payment integrity table.
            // Only the number and fingerprint are mapped.
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM GCGestCom.IntegriteReglement WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID " +
                " AND SocieteId = @SOCIETEID ORDER BY NrEnregistrement DESC";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteReglement
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un ControleIntegriteReglement
        /// </summary>
        /// <param name="controleIntegriteReglement"></param>
        /// <returns></returns>
        internal static BusinessResult<bool> SauverControleIntegriteReglement(ControleIntegriteReglement controleIntegriteReglement)
        {
            // False unless the guarded payment insert adds a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Guard on domain, société, site and sequence number. The sequence number parameter is
            // named ENREGISTREMENT here, and the SetParam call below uses the same name.
            string request = @"IF NOT EXISTS ( SELECT NrEnregistrement FROM GCGestCom.IntegriteReglement WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND SiteId = @SITEID AND NrEnregistrement = @ENREGISTREMENT) INSERT INTO GCGestCom.IntegriteReglement ( DomaineId, SocieteId, SiteId, ReglementId, Empreinte, NrEnregistrement, DtSysteme) VALUES( @DOMAINEID, @SOCIETEID, @SITEID, @REGLEMENTID, @EMPREINTE, @ENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", controleIntegriteReglement.EntrepriseFacturanteId);
                    cmd.SetParam("SITEID", controleIntegriteReglement.SiteId);
                    cmd.SetParam("REGLEMENTID", controleIntegriteReglement.ReglementId);
                    cmd.SetParam("EMPREINTE", controleIntegriteReglement.Empreinte);
                    // Binds NrEnregistrement to the ENREGISTREMENT name used in both the guard and
                    // the VALUES list.
                    cmd.SetParam("ENREGISTREMENT", controleIntegriteReglement.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteReglement.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }

                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            return savesResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteReglement
        /// </summary>
        /// <param name="filtre">Filtre ControleIntegriteFiltre</param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteReglement>>
            ChargerListeControleIntergriteReglementsTPV(ControleIntegriteFiltre filtre)
        {
            // Value is an empty list, so a range without payment records returns an empty list.
            BusinessResult<List<ControleIntegriteReglement>> loadResult = new BusinessResult<List<ControleIntegriteReglement>>();
            loadResult.Value = new List<ControleIntegriteReglement>();
            //Etape 0 Initialisation de la requête
            string request = @" SELECT SocieteId, SiteId, ReglementId, Empreinte, NrEnregistrement, DtSysteme " +
                " FROM GCGestCom.IntegriteReglement " +
         " WHERE @DOMAINEID = DomaineId " +
         " AND @DTDEBUT<=DtSysteme AND DtSysteme<=@DTFIN" +
         " AND SocieteId=@ENTREPRISEFACTURANTEID";
            // The payment integrity table is read on its own, with no join to the payments, so
            // only payments that already have an integrity row appear. Rows are filtered by
            // domain, société and DtSysteme between the filter bounds, both inclusive.
            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);
                    cmd.SetParam("ENTREPRISEFACTURANTEID", filtre.SocieteId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Each row is mapped by CreerControleIntegriteReglementsDepuisReader
                            // and appended in reader order.
                            ControleIntegriteReglement integrite = CreerControleIntegriteReglementsDepuisReader(dataReader);
                            loadResult.Value.Add(integrite);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Créer les contrôle Integrite réglement depuis reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private static ControleIntegriteReglement CreerControleIntegriteReglementsDepuisReader(DataAccessReaderResult reader)
        {
            // Every row comes from the integrity table itself, so all six fields are read without
            // an Empreinte check. SocieteId goes to EntrepriseFacturanteId.
            ControleIntegriteReglement integriteReglement = new ControleIntegriteReglement
            {
                DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme"),
                Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte"),
                EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(reader, "SocieteId"),
                NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement"),
                SiteId = DataReaderHelper.GetGuidValue(reader, "SiteId"),
                ReglementId = DataReaderHelper.GetGuidValue(reader, "ReglementId")
            };

            return integriteReglement;
        }

        /// <summary>
        /// Renvoit un dictionnaire de controle d'intégrité de rapport de traitement
        /// </summary>
        /// <param name="listeIds">Liste guid ControleIntegriteRapport</param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, ControleIntegriteRapportDeTraitement>> ChargerDicoControleIntegriteRapportDeTraitementParId(IEnumerable<Guid> listeIds)
        {
            // Result keyed by report id. The ids requested but not found are simply absent.
            var resultatOperation = new BusinessResult<Dictionary<Guid, ControleIntegriteRapportDeTraitement>>();
            // Starts empty, so an empty id list or no matches gives an empty dictionary.
            resultatOperation.Value = new Dictionary<Guid, ControleIntegriteRapportDeTraitement>();

            // The ids are passed as a table parameter and inner-joined on DomainId and Value, so
            // only reports present both in the list and in Commun.IntegriteRapportDeTraitements
            // are returned. Requesting ids A, B and C when only A and C have records gives a
            // two-entry dictionary.
            string request = " SELECT TreatmentReportTreatmentTypeId, TreatmentReportId, EtatSynchroId, SocieteId, Empreinte, NrEnregistrement, DtSysteme, SiteId " +
            " FROM Commun.IntegriteRapportDeTraitements irt " +
            " INNER JOIN @LISTEIDS liste ON liste.DomainId = irt.DomaineId AND irt.TreatmentReportId = liste.Value " +
            " WHERE @DOMAINEID = DomaineId ";


            // One session covers the table parameter and the query.
            using (var dataAccessObject = new GCDataAccessSession(resultatOperation, typeof(ControleIntegriteDAL)))
            {

                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // SQLHelperGC turns the id sequence into the @LISTEIDS table parameter that
                    // the query joins on.
                    DataAccessTableParameterDomainGuid listeIdsTable = Lanlavik.GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIds, "@LISTEIDS");
                    // The table parameter is added through the single-argument SetParam overload,
                    // since it already carries its name.
                    cmd.SetParam(listeIdsTable);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            ControleIntegriteRapportDeTraitement controleIntegriteRapport = CreerControleIntegriteRapportDeTraitementDepuisReader(dataReader);

                            // Dictionary.Add throws on a repeated key, so each TreatmentReportId
                            // must appear at most once in the query result for this loop to
                            // complete. The key is the report id mapped into Id.
                            resultatOperation.Value.Add(controleIntegriteRapport.Id, controleIntegriteRapport);
                        }
                    }

                }

                if (resultatOperation.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return resultatOperation;
        }

        /// <summary>
        /// Créer un ControleIntegriteRapportDeTraitement depuis un Reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static ControleIntegriteRapportDeTraitement CreerControleIntegriteRapportDeTraitementDepuisReader(IDataReader reader)
        {
            // TreatmentReportTreatmentTypeId is read as Int16 and widened to int for
            // TypeOperation. EtatSynchroId stays a string, and TreatmentReportId becomes Id. This
            // helper is public and reads by column name, so any reader passed in must expose these
            // eight columns.
            ControleIntegriteRapportDeTraitement controleIntegriteRapport = new ControleIntegriteRapportDeTraitement
            {
                EtatSynchroId = DataReaderHelper.GetStringValue(reader, "EtatSynchroId"),
                Id = DataReaderHelper.GetGuidValue(reader, "TreatmentReportId"),
                DtSysteme = DataReaderHelper.GetValue<DateTime>(reader, "DtSysteme"),
                NrEnregistrement = DataReaderHelper.GetValue<int>(reader, "NrEnregistrement"),
                SocieteId = DataReaderHelper.GetGuidValue(reader, "SocieteId"),
                SiteId = DataReaderHelper.GetGuidValue(reader, "SiteId"),
                Empreinte = DataReaderHelper.GetStringValue(reader, "Empreinte"),
                TypeOperation = (int)DataReaderHelper.GetValue<Int16>(reader, "TreatmentReportTreatmentTypeId")
            };

            return controleIntegriteRapport;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationDocument
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationDocument"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteHistoriqueOperationDocument(ControleIntegriteHistoriqueOperationDocument controleIntegriteHistoriqueOperationDocument)
        {
            // False unless the guarded history-state insert adds a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Guard on domain, société, site and NrEnregistrement in the document history-state
            // integrity table. The history state id is stored as HistoriqueEtatDocumentId, which
            // the history list loader left-joins on.
            string request = @"IF NOT EXISTS (
 SELECT NrEnregistrement
 FROM GCGestCom.IntegriteHistoriqueEtatDocument
WHERE DomaineId = @DOMAINEID
     AND SocieteId = @SOCIETEID
     AND SiteId = @SITEID
     AND NrEnregistrement = @NRENREGISTREMENT)
 INSERT INTO GCGestCom.IntegriteHistoriqueEtatDocument (
 DomaineId, HistoriqueEtatDocumentId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme)
 VALUES (
 @DOMAINEID, @HistoriqueEtatDocumentId, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // The entity's OperationId is what gets stored as HistoriqueEtatDocumentId.
                    cmd.SetParam("@HistoriqueEtatDocumentId", controleIntegriteHistoriqueOperationDocument.OperationId);
                    cmd.SetParam("@SITEID", controleIntegriteHistoriqueOperationDocument.SiteId);
                    cmd.SetParam("@SOCIETEID", controleIntegriteHistoriqueOperationDocument.EntrepriseFacturanteId);
                    cmd.SetParam("@EMPREINTE", controleIntegriteHistoriqueOperationDocument.Empreinte);
                    cmd.SetParam("@NRENREGISTREMENT", controleIntegriteHistoriqueOperationDocument.NrEnregistrement);
                    cmd.SetParam("@DTSYSTEME", controleIntegriteHistoriqueOperationDocument.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger le dernier contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationDocument
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param> 
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteHistoriqueOperationDocument>
            ChargerDernierControleIntegriteHistoriqueOperationDocument(Guid siteId, Guid societeId)
        {
            // Value is assigned only when a history-state record exists for the site and société.
            BusinessResult<ControleIntegriteHistoriqueOperationDocument> loadResult = new BusinessResult<ControleIntegriteHistoriqueOperationDocument>();

            // Highest sequence number in the document history-state integrity table for the site
            // and société; only the number and fingerprint are mapped.
            string request = @"SELECT TOP 1 NrEnregistrement, Empreinte 
                FROM GCGestCom.IntegriteHistoriqueEtatDocument 
               WHERE DomaineId = @DOMAINEID
                 AND SiteId = @SITEID
                 AND SocieteId = @SOCIETEID
            ORDER BY NrEnregistrement DESC ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteHistoriqueOperationDocument
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationDocDetail
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationDocDetail"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteHistoriqueOperationDocDetail(ControleIntegriteHistoriqueOperationDocDetail controleIntegriteHistoriqueOperationDocDetail)
        {
            // False unless the guarded doc-detail history insert adds a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Same guarded insert on the doc-detail history table. Its numbering is looked up
            // separately by ChargerDernierControleIntegriteHistoriqueOperationDocDetail.
            string request = @"IF NOT EXISTS (
 SELECT NrEnregistrement
 FROM GCGestCom.IntegriteHistoriqueEtatDocDetail
WHERE DomaineId = @DOMAINEID
     AND SocieteId = @SOCIETEID
     AND SiteId = @SITEID
     AND NrEnregistrement = @NRENREGISTREMENT)
 INSERT INTO GCGestCom.IntegriteHistoriqueEtatDocDetail (
 DomaineId, HistoriqueEtatDocDetailId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme)
 VALUES (
 @DOMAINEID, @HistoriqueEtatDocDetailId, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME) ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // OperationId is written as HistoriqueEtatDocDetailId, the column the
                    // doc-detail history list loader joins on.
                    cmd.SetParam("@HistoriqueEtatDocDetailId", controleIntegriteHistoriqueOperationDocDetail.OperationId);
                    cmd.SetParam("@SITEID", controleIntegriteHistoriqueOperationDocDetail.SiteId);
                    cmd.SetParam("@SOCIETEID", controleIntegriteHistoriqueOperationDocDetail.EntrepriseFacturanteId);
                    cmd.SetParam("@EMPREINTE", controleIntegriteHistoriqueOperationDocDetail.Empreinte);
                    cmd.SetParam("@NRENREGISTREMENT", controleIntegriteHistoriqueOperationDocDetail.NrEnregistrement);
                    cmd.SetParam("@DTSYSTEME", controleIntegriteHistoriqueOperationDocDetail.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger le dernier contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationDocDetail
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param> 
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteHistoriqueOperationDocDetail>
            ChargerDernierControleIntegriteHistoriqueOperationDocDetail(Guid siteId, Guid societeId)
        {
            // Value is set only if the doc-detail history table has a record for the site and
            // société.
            BusinessResult<ControleIntegriteHistoriqueOperationDocDetail> loadResult = new BusinessResult<ControleIntegriteHistoriqueOperationDocDetail>();

            // Highest NrEnregistrement in the doc-detail history integrity table for this site and
            // société.
            string request = @"SELECT TOP 1 NrEnregistrement, Empreinte 
                FROM GCGestCom.IntegriteHistoriqueEtatDocDetail 
               WHERE DomaineId = @DOMAINEID
                 AND SiteId = @SITEID
                 AND SocieteId = @SOCIETEID
            ORDER BY NrEnregistrement DESC ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteHistoriqueOperationDocDetail
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationSurPropriete
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationSurPropriete"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteHistoriqueOperationSurProprieteDocDetail(ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete)
        {
            // False unless the guarded insert adds a property-operation record for a doc detail.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // This method and SauverControleIntegriteHistoriqueOperationSurProprieteDocument take
            // the same entity type but write to different tables. The caller chooses the table,
            // and so the numbering sequence, by choosing the method.
            string request = @"IF NOT EXISTS (
 SELECT NrEnregistrement
 FROM GCGestCom.IntegriteHistoriqueOperationSurProprieteDocDetail
WHERE DomaineId = @DOMAINEID
     AND SocieteId = @SOCIETEID
     AND SiteId = @SITEID
     AND NrEnregistrement = @NRENREGISTREMENT)
 INSERT INTO GCGestCom.IntegriteHistoriqueOperationSurProprieteDocDetail (
 DomaineId, HistoriqueOperationSurProprieteDocDetailId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme)
 VALUES (
 @DOMAINEID, @HistoriqueOperationSurProprieteDocDetailId, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // OperationId becomes HistoriqueOperationSurProprieteDocDetailId, the key the
                    // doc-detail property list joins on.
                    cmd.SetParam("@HistoriqueOperationSurProprieteDocDetailId", controleIntegriteHistoriqueOperationSurPropriete.OperationId);
                    cmd.SetParam("SITEID", controleIntegriteHistoriqueOperationSurPropriete.SiteId);
                    cmd.SetParam("SOCIETEID", controleIntegriteHistoriqueOperationSurPropriete.EntrepriseFacturanteId);
                    cmd.SetParam("EMPREINTE", controleIntegriteHistoriqueOperationSurPropriete.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", controleIntegriteHistoriqueOperationSurPropriete.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteHistoriqueOperationSurPropriete.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger le dernier contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationSurPropriete
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param> 
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete>
            ChargerDernierControleIntegriteHistoriqueOperationSurProprieteDocDetail(Guid siteId, Guid societeId)
        {
            // Value is assigned only when a doc-detail property-operation record exists for the
            // site and société.
            BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete> loadResult = new BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete>();

            // Reads the doc-detail property table; the document-level table has its own "Dernier"
            // method below.
            string request = @"SELECT TOP 1 NrEnregistrement, Empreinte 
                FROM GCGestCom.IntegriteHistoriqueOperationSurProprieteDocDetail 
               WHERE DomaineId = @DOMAINEID
                 AND SiteId = @SITEID
                 AND SocieteId = @SOCIETEID
            ORDER BY NrEnregistrement DESC ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteHistoriqueOperationSurPropriete
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationSurPropriete
        /// </summary>
        /// <param name="controleIntegriteHistoriqueOperationSurPropriete"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteHistoriqueOperationSurProprieteDocument(ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationSurPropriete)
        {
            // False unless the guarded insert adds a document-level property-operation record.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Guard on domain, société, site and NrEnregistrement in the document-level
            // property-operation table, independent of the doc-detail table above.
            string request = @"IF NOT EXISTS (
 SELECT NrEnregistrement
 FROM GCGestCom.IntegriteHistoriqueOperationSurProprieteDocument
WHERE DomaineId = @DOMAINEID
     AND SocieteId = @SOCIETEID
     AND SiteId = @SITEID
     AND NrEnregistrement = @NRENREGISTREMENT)
 INSERT INTO GCGestCom.IntegriteHistoriqueOperationSurProprieteDocument (
 DomaineId, HistoriqueOperationSurProprieteDocumentId, SiteId, SocieteId, Empreinte, NrEnregistrement, DtSysteme)
 VALUES (
 @DOMAINEID, @HistoriqueOperationSurProprieteDocumentId, @SITEID, @SOCIETEID, @EMPREINTE, @NRENREGISTREMENT, @DTSYSTEME)";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // OperationId is stored as HistoriqueOperationSurProprieteDocumentId for the
                    // document-level list join.
                    cmd.SetParam("@HistoriqueOperationSurProprieteDocumentId", controleIntegriteHistoriqueOperationSurPropriete.OperationId);
                    cmd.SetParam("SITEID", controleIntegriteHistoriqueOperationSurPropriete.SiteId);
                    cmd.SetParam("SOCIETEID", controleIntegriteHistoriqueOperationSurPropriete.EntrepriseFacturanteId);
                    cmd.SetParam("EMPREINTE", controleIntegriteHistoriqueOperationSurPropriete.Empreinte);
                    cmd.SetParam("NRENREGISTREMENT", controleIntegriteHistoriqueOperationSurPropriete.NrEnregistrement);
                    cmd.SetParam("DTSYSTEME", controleIntegriteHistoriqueOperationSurPropriete.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }
                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return savesResult;
        }

        /// <summary>
        /// Charger le dernier contrôle d'intégrité sur un ControleIntegriteHistoriqueOperationSurPropriete
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param> 
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete>
            ChargerDernierControleIntegriteHistoriqueOperationSurProprieteDocument(Guid siteId, Guid societeId)
        {
            // Value is set only if the document-level property table has a record for the site and
            // société.
            BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete> loadResult = new BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete>();

            // Highest sequence number among document-level property operations for the site and
            // société.
            string request = @"SELECT TOP 1 NrEnregistrement, Empreinte 
                FROM GCGestCom.IntegriteHistoriqueOperationSurProprieteDocument 
               WHERE DomaineId = @DOMAINEID
                 AND SiteId = @SITEID
                 AND SocieteId = @SOCIETEID
            ORDER BY NrEnregistrement DESC ";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            loadResult.Value = new ControleIntegriteHistoriqueOperationSurPropriete
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteHistoriqueOperationDocument
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteHistoriqueOperationDocument>>
            ChargerListeControleIntegriteHistoriqueOperationDocument(ControleIntegriteFiltre filtre)
        {
            // Value is an empty list, so a range without operations returns an empty list.
            BusinessResult<List<ControleIntegriteHistoriqueOperationDocument>> loadResult = new BusinessResult<List<ControleIntegriteHistoriqueOperationDocument>>();
            loadResult.Value = new List<ControleIntegriteHistoriqueOperationDocument>();

            // History states store a société code, so Commun.Societe is inner-joined on that code
            // to filter by filtre.SocieteId; states whose code matches no société are dropped. The
            // operation meta row is inner-joined too, so one state yields one entity per
            // operation. The date filter applies to the operation date homd.[Date], inclusive, and
            // the integrity row is left-joined.
            string request = @"SELECT hed.CodeClient, hed.CodeSiteFact, homd.CodeUtilisateur, hed.DocumentId, homd.[Date] as DateOperation, hed.Id, hed.NrDocument, hed.TauxRemise, hed.TypeDocument, homd.TypeHistoriqueOperationId, ihed.SocieteId, ihed.SiteId, ihed.NrEnregistrement, ihed.Empreinte, ihed.DtSysteme FROM GCGestCom.HistoriqueEtatDocument hed INNER JOIN GCGestCom.HistoriqueOperationMetaDocument homd ON homd.HistoriqueEtatDocumentId = hed.Id AND homd.DomaineId = hed.DomaineId INNER JOIN Commun.Societe s ON hed.CodeSociete = s.Code AND s.DomaineId = hed.DomaineId LEFT JOIN GCGestCom.IntegriteHistoriqueEtatDocument ihed ON ihed.DomaineId = hed.DomaineId AND ihed.HistoriqueEtatDocumentId = hed.Id WHERE hed.DomaineId = @DOMAINEID AND s.Id = @SOCIETEID AND homd.[Date] BETWEEN @DTDEBUT AND @DTFIN";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Operation data is always mapped. The history state Id becomes
                            // OperationId, TypeHistoriqueOperationId becomes TypeOperation, and
                            // the operation date becomes DtOperation.
                            ControleIntegriteHistoriqueOperationDocument controleIntegriteHistoriqueOperationDocument = new ControleIntegriteHistoriqueOperationDocument
                            {
                                CodeClient = DataReaderHelper.GetStringValue(dataReader, "CodeClient"),
                                CodeSiteFact = DataReaderHelper.GetStringValue(dataReader, "CodeSiteFact"),
                                CodeUtilisateur = DataReaderHelper.GetStringValue(dataReader, "CodeUtilisateur"),
                                DocumentId = DataReaderHelper.GetGuidValue(dataReader, "DocumentId"),
                                DtOperation = DataReaderHelper.GetValue<DateTime>(dataReader, "DateOperation"),
                                OperationId = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                                NrDocument = DataReaderHelper.GetStringValue(dataReader, "NrDocument"),
                                TypeDocument = DataReaderHelper.GetStringValue(dataReader, "TypeDocument"),
                                TypeOperation = DataReaderHelper.GetStringValue(dataReader, "TypeHistoriqueOperationId"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                            // Si le document ancien date on ne charge rien
                            if (!string.IsNullOrEmpty(controleIntegriteHistoriqueOperationDocument.Empreinte))
                            {
                                // Société, sequence number, system date and site all come from the
                                // left-joined integrity row, so they are read only when that row
                                // supplied a non-empty Empreinte.
                                controleIntegriteHistoriqueOperationDocument.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                                controleIntegriteHistoriqueOperationDocument.NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement");
                                controleIntegriteHistoriqueOperationDocument.DtSysteme = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSysteme");
                                controleIntegriteHistoriqueOperationDocument.SiteId = DataReaderHelper.GetGuidValue(dataReader, "SiteId");
                            }

                            // TauxRemise may be null in the history state. A null rate leaves the
                            // entity's TauxRemise at its default.
                            decimal? tauxRemise = DataReaderHelper.GetNullableValue<Decimal>(dataReader, "TauxRemise");
                            if (tauxRemise != null)
                            {
                                // The decimal passes through RetirerZerosInutilesDecimal and is
                                // then cast to double, the type the entity's TauxRemise accepts
                                // here.
                                controleIntegriteHistoriqueOperationDocument.TauxRemise = (double)tauxRemise.Value.RetirerZerosInutilesDecimal();
                            }
                            // Every joined operation is added, whether or not it has an integrity
                            // record.
                            loadResult.Value.Add(controleIntegriteHistoriqueOperationDocument);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteHistoriqueOperationDocDetail
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteHistoriqueOperationDocDetail>>
            ChargerListeControleIntegriteHistoriqueOperationDocDetail(ControleIntegriteFiltre filtre)
        {
            // Value starts as an empty list, so no matching operation gives an empty list.
            BusinessResult<List<ControleIntegriteHistoriqueOperationDocDetail>> loadResult = new BusinessResult<List<ControleIntegriteHistoriqueOperationDocDetail>>();
            loadResult.Value = new List<ControleIntegriteHistoriqueOperationDocDetail>();

            // The société is reached through two inner joins: detail state to its document state,
            // then société code to Commun.Societe. The integrity row is left-joined via the meta
            // operation's HistoriqueEtatDocDetailId. The date filter is the detail operation date,
            // inclusive.
            string request = @"SELECT hedd.CodeArticle, homdd.CodeUtilisateur, hedd.DocDetailId, homdd.[Date] as DateOperation, hedd.LibelleArticle, hedd.MontantTTC, hedd.MontantHT, hedd.MontantTVA, hedd.NrLigne, hedd.Id, hedd.PrixUnitaire, hedd.QuantiteUnitaire, ihedd.SiteId, homdd.TypeHistoriqueOperationId, ihedd.SocieteId, ihedd.Empreinte, ihedd.NrEnregistrement, ihedd.DtSysteme FROM GCGestCom.HistoriqueEtatDocDetail hedd INNER JOIN GCGestCom.HistoriqueOperationMetaDocDetail homdd ON homdd.HistoriqueEtatDocDetailId = hedd.Id AND homdd.DomaineId = hedd.DomaineId INNER JOIN 
GCGestCom.HistoriqueEtatDocument hed ON hed.Id = hedd.HistoriqueEtatDocumentId AND hed.DomaineId = hedd.DomaineId INNER JOIN Commun.Societe s ON hed.CodeSociete = s.Code AND s.DomaineId = hedd.DomaineId LEFT JOIN GCGestCom.IntegriteHistoriqueEtatDocDetail ihedd ON ihedd.DomaineId = homdd.DomaineId AND homdd.HistoriqueEtatDocDetailId = ihedd.HistoriqueEtatDocDetailId WHERE hedd.DomaineId = @DOMAINEID AND s.Id = @SOCIETEID AND homdd.[Date] BETWEEN @DTDEBUT AND @DTFIN";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Amounts HT, TTC and TVA go through RetirerZerosInutilesDecimal.
                            // PrixUnitaire and QuantiteUnitaire are read as double, and the detail
                            // state Id becomes OperationId.
                            ControleIntegriteHistoriqueOperationDocDetail controleIntegriteHistoriqueOperationDocDetail = new ControleIntegriteHistoriqueOperationDocDetail
                            {
                                CodeArticle = DataReaderHelper.GetStringValue(dataReader, "CodeArticle"),
                                CodeUtilisateur = DataReaderHelper.GetStringValue(dataReader, "CodeUtilisateur"),
                                DocDetailId = DataReaderHelper.GetGuidValue(dataReader, "DocDetailId"),
                                DtOperation = DataReaderHelper.GetValue<DateTime>(dataReader, "DateOperation"),
                                LibelleArticle = DataReaderHelper.GetStringValue(dataReader, "LibelleArticle"),
                                MontantHT = DataReaderHelper.GetValue<decimal>(dataReader, "MontantHT").RetirerZerosInutilesDecimal(),
                                MontantTTC = DataReaderHelper.GetValue<decimal>(dataReader, "MontantTTC").RetirerZerosInutilesDecimal(),
                                MontantTVA = DataReaderHelper.GetValue<decimal>(dataReader, "MontantTVA").RetirerZerosInutilesDecimal(),
                                NrLigne = DataReaderHelper.GetValue<int>(dataReader, "NrLigne"),
                                OperationId = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                                PrixUnitaire = DataReaderHelper.GetValue<double>(dataReader, "PrixUnitaire"),
                                QuantiteUnitaire = DataReaderHelper.GetValue<double>(dataReader, "QuantiteUnitaire"),
                                TypeOperation = DataReaderHelper.GetStringValue(dataReader, "TypeHistoriqueOperationId"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };

                            // Si le document ancien date on ne charge rien
                            if (!string.IsNullOrEmpty(controleIntegriteHistoriqueOperationDocDetail.Empreinte))
                            {
                                // Integrity fields come from the left-joined row and are read only
                                // with a non-empty Empreinte.
                                controleIntegriteHistoriqueOperationDocDetail.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                                controleIntegriteHistoriqueOperationDocDetail.NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement");
                                controleIntegriteHistoriqueOperationDocDetail.DtSysteme = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSysteme");
                                controleIntegriteHistoriqueOperationDocDetail.SiteId = DataReaderHelper.GetGuidValue(dataReader, "SiteId");
                            }
                            loadResult.Value.Add(controleIntegriteHistoriqueOperationDocDetail);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteHistoriqueOperationSurProprieteDocument
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>>
            ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocument(ControleIntegriteFiltre filtre)
        {
            // Value begins as an empty list for ranges without property operations.
            BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>> loadResult = new BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>>();
            loadResult.Value = new List<ControleIntegriteHistoriqueOperationSurPropriete>();

            // Property operations on documents are joined to their history state, then to the
            // société by code, and their integrity rows are left-joined on the operation Id. The
            // filter is on the operation [Date], inclusive.
            string request = @"SELECT hospd.CodeUtilisateur, hospd.[Date] as DateOperation, hospd.HistoriqueEtatDocumentId, hospd.Id, hospd.ProprieteDocumentId, hospd.Valeur, ihospd.SiteId, hospd.TypeHistoriqueOperationId, ihospd.SocieteId, ihospd.Empreinte, ihospd.NrEnregistrement, ihospd.DtSysteme FROM GCGestCom.HistoriqueOperationSurProprieteDocument hospd INNER JOIN GCGestCom.HistoriqueEtatDocument hed ON hed.Id = hospd.HistoriqueEtatDocumentId AND hed.DomaineId = hospd.DomaineId INNER JOIN Commun.Societe s ON hed.CodeSociete = s.Code AND s.DomaineId = hed.DomaineId LEFT JOIN GCGestCom.IntegriteHistoriqueOperationSurProprieteDocument ihospd ON hospd.DomaineId = ihospd.DomaineId AND hospd.Id = ihospd.HistoriqueOperationSurProprieteDocumentId WHERE hospd.DomaineId = @DOMAINEID AND s.Id = @SOCIETEID AND hospd.[Date] BETWEEN @DTDEBUT AND @DTFIN";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // HistoriqueEtatId holds the parent document state id, and Propriete
                            // holds ProprieteDocumentId as a string.
                            ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationDocument = new ControleIntegriteHistoriqueOperationSurPropriete
                            {
                                CodeUtilisateur = DataReaderHelper.GetStringValue(dataReader, "CodeUtilisateur"),
                                DtOperation = DataReaderHelper.GetValue<DateTime>(dataReader, "DateOperation"),
                                HistoriqueEtatId = DataReaderHelper.GetGuidValue(dataReader, "HistoriqueEtatDocumentId"),
                                OperationId = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                                Propriete = DataReaderHelper.GetStringValue(dataReader, "ProprieteDocumentId"),
                                TypeOperation = DataReaderHelper.GetStringValue(dataReader, "TypeHistoriqueOperationId"),
                                Valeur = DataReaderHelper.GetStringValue(dataReader, "Valeur"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                            // Si le document ancien date on ne charge rien
                            if (!string.IsNullOrEmpty(controleIntegriteHistoriqueOperationDocument.Empreinte))
                            {
                                // The four integrity fields come from the left-joined row, so they
                                // are read only when Empreinte is non-empty.
                                controleIntegriteHistoriqueOperationDocument.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                                controleIntegriteHistoriqueOperationDocument.NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement");
                                controleIntegriteHistoriqueOperationDocument.DtSysteme = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSysteme");
                                controleIntegriteHistoriqueOperationDocument.SiteId = DataReaderHelper.GetGuidValue(dataReader, "SiteId");
                            }
                            loadResult.Value.Add(controleIntegriteHistoriqueOperationDocument);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteHistoriqueOperationSurProprieteDocDetail
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public static BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>>
            ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocDetail(ControleIntegriteFiltre filtre)
        {
            // Value begins as an empty list.
            BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>> loadResult = new BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>>();
            loadResult.Value = new List<ControleIntegriteHistoriqueOperationSurPropriete>();

            // Detail property operations pass through the detail state, then the document state,
            // to reach the société code. Integrity rows are left-joined on the operation Id, and
            // the filter is on the operation [Date], inclusive.
            string request = @"SELECT hospdd.CodeUtilisateur, hospdd.[Date] as DateOperation, hospdd.HistoriqueEtatDocDetailId, hospdd.Id, hospdd.ProprieteDocDetailId, ihospdd.SiteId, hospdd.TypeHistoriqueOperationId, hospdd.Valeur, ihospdd.SocieteId, ihospdd.Empreinte, ihospdd.NrEnregistrement, ihospdd.DtSysteme FROM GCGestCom.HistoriqueOperationSurProprieteDocDetail hospdd INNER JOIN GCGestCom.HistoriqueEtatDocDetail hedd  
 ON hedd.DomaineId = hospdd.DomaineId   
 AND hedd.Id = hospdd.HistoriqueEtatDocDetailId INNER JOIN GCGestCom.HistoriqueEtatDocument hed ON hed.Id = hedd.HistoriqueEtatDocumentId AND hed.DomaineId = hedd.DomaineId INNER JOIN Commun.Societe s ON hed.CodeSociete = s.Code AND s.DomaineId = hed.DomaineId LEFT JOIN GCGestCom.IntegriteHistoriqueOperationSurProprieteDocDetail ihospdd ON hospdd.DomaineId = ihospdd.DomaineId AND hospdd.Id = ihospdd.HistoriqueOperationSurProprieteDocDetailId WHERE hospdd.DomaineId = @DOMAINEID AND s.Id = @SOCIETEID AND hospdd.[Date] BETWEEN @DTDEBUT AND @DTFIN";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SOCIETEID", filtre.SocieteId);
                    cmd.SetParam("DTDEBUT", filtre.DtDebut);
                    cmd.SetParam("DTFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // HistoriqueEtatId holds the doc-detail state id here, while the
                            // document-level list puts a document state id in it; the same entity
                            // type carries a different parent depending on which list produced it.
                            ControleIntegriteHistoriqueOperationSurPropriete controleIntegriteHistoriqueOperationDocument = new ControleIntegriteHistoriqueOperationSurPropriete
                            {
                                CodeUtilisateur = DataReaderHelper.GetStringValue(dataReader, "CodeUtilisateur"),
                                DtOperation = DataReaderHelper.GetValue<DateTime>(dataReader, "DateOperation"),
                                HistoriqueEtatId = DataReaderHelper.GetGuidValue(dataReader, "HistoriqueEtatDocDetailId"),
                                OperationId = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                                Propriete = DataReaderHelper.GetStringValue(dataReader, "ProprieteDocDetailId"),
                                TypeOperation = DataReaderHelper.GetStringValue(dataReader, "TypeHistoriqueOperationId"),
                                Valeur = DataReaderHelper.GetStringValue(dataReader, "Valeur"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                            // Si le document ancien date on ne charge rien
                            if (!string.IsNullOrEmpty(controleIntegriteHistoriqueOperationDocument.Empreinte))
                            {
                                // Integrity fields are read only when the left-joined row supplied
                                // a non-empty Empreinte.
                                controleIntegriteHistoriqueOperationDocument.EntrepriseFacturanteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                                controleIntegriteHistoriqueOperationDocument.NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement");
                                controleIntegriteHistoriqueOperationDocument.DtSysteme = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSysteme");
                                controleIntegriteHistoriqueOperationDocument.SiteId = DataReaderHelper.GetGuidValue(dataReader, "SiteId");
                            }

                            loadResult.Value.Add(controleIntegriteHistoriqueOperationDocument);
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteSyncLi
        /// </summary>
        /// <param name="filtre">Filtre <see cref="ControleIntegriteFiltre"/></param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteSyncLi>>
            ChargerListeControleIntegriteSyncLi(ControleIntegriteFiltre filtre)
        {
            // Value receives the list only on success.
            BusinessResult<List<ControleIntegriteSyncLi>> loadResult = new BusinessResult<List<ControleIntegriteSyncLi>>();
            List<ControleIntegriteSyncLi> values = new List<ControleIntegriteSyncLi>();
            //Etape 0 Initialisation de la requête
            StringBuilder request = new StringBuilder();
            // Reads Commun.IntegriteSyncLi on its own, filtered by domain and an inclusive
            // DtSysteme range. There is no société filter, so filtre.SocieteId plays no part.
            request.Append(@"SELECT IntegriteSyncLi.Id, IntegriteSyncLi.Empreinte,");
            request.Append(@" IntegriteSyncLi.NrEnregistrement, IntegriteSyncLi.DtSysteme,");
            request.Append(@" IntegriteSyncLi.CodeSite, IntegriteSyncLi.TypeSync,");
            request.Append(@" IntegriteSyncLi.DtSync, IntegriteSyncLi.NrSync");
            request.Append(@" FROM Commun.IntegriteSyncLi");
            request.Append(@" WHERE IntegriteSyncLi.DomaineId = @DOMAINEID");
            // Both bounds are inclusive: a row stamped exactly at DtFin is returned.
            request.Append(@" AND IntegriteSyncLi.DtSysteme>=@DATEDEBUT AND IntegriteSyncLi.DtSysteme<=@DATEFIN");

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DATEDEBUT", filtre.DtDebut);
                    cmd.SetParam("DATEFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Each row is mapped by ChargerIntegriteSyncLiDepuisDataReader,
                            // including the NrSync column this query selects.
                            values.Add(ChargerIntegriteSyncLiDepuisDataReader(dataReader));
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    // The collected list is published only on success, together with Complete.
                    loadResult.Value = values;
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger la liste de contrôle d'intégrité ControleIntegriteSyncEn
        /// </summary>
        /// <param name="filtre">Filtre <see cref="ControleIntegriteFiltre"/></param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteSyncEn>>
            ChargerListeControleIntegriteSyncEn(ControleIntegriteFiltre filtre)
        {
            // Value receives the list only on success.
            BusinessResult<List<ControleIntegriteSyncEn>> loadResult = new BusinessResult<List<ControleIntegriteSyncEn>>();
            List<ControleIntegriteSyncEn> values = new List<ControleIntegriteSyncEn>();
            //Etape 0 Initialisation de la requête
            StringBuilder request = new StringBuilder();
            // Same shape as the Li query, but NrSync is not selected, so
            // ChargerIntegriteSyncEnDepuisDataReader sets no sync number.
            request.Append(@"SELECT IntegriteSyncEn.Id, IntegriteSyncEn.Empreinte,");
            request.Append(@" IntegriteSyncEn.NrEnregistrement, IntegriteSyncEn.DtSysteme,");
            request.Append(@" IntegriteSyncEn.CodeSite, IntegriteSyncEn.DtSync, IntegriteSyncEn.TypeSync");
            request.Append(@" FROM Commun.IntegriteSyncEn");
            request.Append(@" WHERE IntegriteSyncEn.DomaineId = @DOMAINEID");
            // Inclusive DtSysteme range within the domain; there is no site or société condition.
            request.Append(@" AND IntegriteSyncEn.DtSysteme>=@DATEDEBUT AND IntegriteSyncEn.DtSysteme<=@DATEFIN");

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("DATEDEBUT", filtre.DtDebut);
                    cmd.SetParam("DATEFIN", filtre.DtFin);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Rows are mapped in reader order into the local list.
                            values.Add(ChargerIntegriteSyncEnDepuisDataReader(dataReader));
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    loadResult.Value = values;
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger l'élément ControleIntegriteSyncEn depuis datareader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns></returns>
        private static ControleIntegriteSyncEn ChargerIntegriteSyncEnDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Every row is an integrity row, so all fields are read unconditionally. DtSync goes
            // to DateId, Id to Guid, CodeSite to Site and TypeSync to TypeLigne.
            ControleIntegriteSyncEn Integrite = new ControleIntegriteSyncEn();
            Integrite.DateId = dataReader.GetValue<DateTime>("DtSync");
            Integrite.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme");
            Integrite.Empreinte = dataReader.GetStringValue("Empreinte");
            Integrite.Guid = dataReader.GetGuidValue("Id");
            Integrite.NrEnregistrement = dataReader.GetValue<int>("NrEnregistrement");
            Integrite.Site = dataReader.GetStringValue("CodeSite");
            Integrite.TypeLigne = dataReader.GetStringValue("TypeSync");
            return Integrite;
        }

        /// <summary>
        /// Charger l'élément ControleIntegriteSyncLi depuis datareader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns></returns>
        private static ControleIntegriteSyncLi ChargerIntegriteSyncLiDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Same mapping as the En reader, plus NrSync into Nr; the Li query selects that column
            // for this purpose.
            ControleIntegriteSyncLi Integrite = new ControleIntegriteSyncLi();
            Integrite.DateId = dataReader.GetValue<DateTime>("DtSync");
            Integrite.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme");
            Integrite.Empreinte = dataReader.GetStringValue("Empreinte");
            Integrite.Guid = dataReader.GetGuidValue("Id");
            // NrSync is the sync number, distinct from NrEnregistrement, which is the integrity
            // sequence number.
            Integrite.Nr = dataReader.GetValue<int>("NrSync");
            Integrite.NrEnregistrement = dataReader.GetValue<int>("NrEnregistrement");
            Integrite.Site = dataReader.GetStringValue("CodeSite");
            Integrite.TypeLigne = dataReader.GetStringValue("TypeSync");
            return Integrite;
        }

        /// <summary>
        /// Sauvegarde un contrôle d'intégrité TPV Remboursement
        /// </summary>
        /// <param name="controleIntegriteTPVRemboursement"></param>
        /// <returns></returns>
        public static BusinessResult<bool> SauverControleIntegriteTPVRemboursement(ControleIntegriteTPVRemboursement controleIntegriteTPVRemboursement)
        {
            // False unless the guarded refund insert adds a row.
            BusinessResult<bool> savesResult = new BusinessResult<bool>();
            // Guard on domain, site, NrEnregistrement and société, the same scope as the other
            // save methods, written in a different order. The refund identifier is stored as
            // TPVRemboursementId, which the refund list joins on.
            string request = @"IF NOT EXISTS ( SELECT NrEnregistrement FROM GCGestCom.IntegriteTPVRemboursement WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID AND NrEnregistrement = @NRENREGISTREMENT AND SocieteId = @SocieteId) INSERT INTO GCGestCom.IntegriteTPVRemboursement ( DomaineId, SocieteId, SiteId, TPVRemboursementId, Empreinte, NrEnregistrement, DtSysteme) VALUES ( @DomaineId, @SocieteId, @SiteId, @RemboursementId, @Empreinte, @NrEnregistrement, @DtSysteme )";
            using (var dataAccessObject = new GCDataAccessSession(savesResult, typeof(ControleIntegriteDAL)))
            {

                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@SocieteId", controleIntegriteTPVRemboursement.EntrepriseFacturanteId);
                    cmd.SetParam("@SiteId", controleIntegriteTPVRemboursement.SiteId);
                    // RemboursementId from the entity is the value stored in TPVRemboursementId.
                    cmd.SetParam("@RemboursementId", controleIntegriteTPVRemboursement.RemboursementId);
                    cmd.SetParam("@Empreinte", controleIntegriteTPVRemboursement.Empreinte);
                    cmd.SetParam("@NrEnregistrement", controleIntegriteTPVRemboursement.NrEnregistrement);
                    cmd.SetParam("@DtSysteme", controleIntegriteTPVRemboursement.DtSysteme);

                    DataAccessObjectDataResult r = cmd.ExecuteNonQuery();

                    if (r.CommandResult > 0)
                    {
                        savesResult.Value = true;
                    }

                }

                if (savesResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }
            return savesResult;
        }

        /// <summary>
        /// Charge le dernier contrôle d'intégrité sur un ControleIntegriteTPVRemboursement
        /// </summary>
        /// <param name="siteId">Site</param>
        /// <param name="societeId">Entreprise facturante</param>
        /// <returns></returns>
        public static BusinessResult<ControleIntegriteTPVRemboursement> ChargerDernierControleIntegriteTPVRemboursement(Guid siteId, Guid societeId)
        {
            // Value is set only when a refund record exists for the site and société.
            BusinessResult<ControleIntegriteTPVRemboursement> chargerSingleResult = new BusinessResult<ControleIntegriteTPVRemboursement>();

            // The first piece ends with a space, so "AND" in the second piece stays separate. The
            // statement returns the highest-numbered refund record with its fingerprint.
            string request = "SELECT TOP 1 NrEnregistrement, Empreinte FROM GCGestCom.IntegriteTPVRemboursement WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID " +
                "AND SocieteId = @SOCIETEID ORDER BY NrEnregistrement DESC";

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(chargerSingleResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", siteId);
                    cmd.SetParam("SOCIETEID", societeId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            chargerSingleResult.Value = new ControleIntegriteTPVRemboursement
                            {
                                NrEnregistrement = DataReaderHelper.GetValue<int>(dataReader, "NrEnregistrement"),
                                Empreinte = DataReaderHelper.GetStringValue(dataReader, "Empreinte")
                            };
                        }
                    }
                }

                if (chargerSingleResult.IsSuccess)
                {
                    dataAccessObject.Complete();
                }
            }

            return chargerSingleResult;
        }

        /// <summary>
        /// Charge la liste des contrôles d'intégrité sur des TPVRemboursement
        /// </summary>
        /// <param name="filtre">Filtre ControleIntegriteFiltre</param>
        /// <returns></returns>
        internal static BusinessResult<List<ControleIntegriteTPVRemboursement>> ChargerListeControleIntegriteTPVRemboursement(ControleIntegriteFiltre filtre)
        {
            // Value receives the list only at the end, on success.
            BusinessResult<List<ControleIntegriteTPVRemboursement>> loadResult = new BusinessResult<List<ControleIntegriteTPVRemboursement>>();
            List<ControleIntegriteTPVRemboursement> values = new List<ControleIntegriteTPVRemboursement>();
            //Etape 0 Initialisation de la requête
            StringBuilder request = new StringBuilder();
            // Refunds are read from GCGestCom.TPVRemboursement and left-joined to their integrity
            // rows, so refunds without a fingerprint are returned with null integrity columns.
            request.Append(@"SELECT TPVRemboursement.CollaborateurTiersId,");
            request.Append(@" TPVRemboursement.DocumentId, TPVRemboursement.Dt,");
            request.Append(@" TPVRemboursement.Libelle, TPVRemboursement.Mt, TPVRemboursement.SocieteId, TPVRemboursement.ModeReglement,");
            request.Append(@" TPVRemboursement.Id, TPVRemboursement.TPVCaisseId, TPVRemboursement.TPVJourneeCaisseId,");
            request.Append(@" IntegriteTPVRemboursement.DtSysteme, IntegriteTPVRemboursement.Empreinte, IntegriteTPVRemboursement.NrEnregistrement, IntegriteTPVRemboursement.SiteId");
            request.Append(@" FROM GCGestCom.TPVRemboursement");
            // LEFT JOIN keeps every refund of the range, signed or not.
            request.Append(@" LEFT JOIN GCGestCom.IntegriteTPVRemboursement");
            request.Append(@" ON TPVRemboursement.DomaineId = IntegriteTPVRemboursement.DomaineId");
            request.Append(@" AND TPVRemboursement.Id= IntegriteTPVRemboursement.TPVRemboursementId");
            // The join also requires the same société on both sides; an integrity row under
            // another SocieteId does not attach to its refund.
            request.Append(@" AND TPVRemboursement.SocieteId = IntegriteTPVRemboursement.SocieteId");
            request.Append(@" WHERE TPVRemboursement.DomaineId = @DOMAINEID");
            request.Append(@" AND TPVRemboursement.SocieteId= @ENTREPRISEFACTURANTEID");
            // The range applies to the refund's own DtSysteme, both bounds inclusive, not to the
            // integrity row's date.
            request.Append(@" AND TPVRemboursement.DtSysteme>=@DATEDEBUT AND TPVRemboursement.DtSysteme<=@DATEFIN");

            using (GCDataAccessSession dataAccessObject = new GCDataAccessSession(loadResult, typeof(ControleIntegriteDAL)))
            {
                using (DataAccessCommand cmd = dataAccessObject.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("@DATEDEBUT", filtre.DtDebut);
                    cmd.SetParam("@DATEFIN", filtre.DtFin);
                    cmd.SetParam("@ENTREPRISEFACTURANTEID", filtre.SocieteId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        //On parcous toutes les valeurs du curseur
                        while (dataReader.Read())
                        {
                            // Each refund row is mapped by
                            // ChargerIntegriteTPVRemboursementDepuisDataReader and added in reader
                            // order.
                            values.Add(ChargerIntegriteTPVRemboursementDepuisDataReader(dataReader));
                        }
                    }
                }

                if (loadResult.IsSuccess)
                {
                    loadResult.Value = values;
                    dataAccessObject.Complete();
                }
            }
            return loadResult;
        }

        /// <summary>
        /// Charger l'élément ControleIntegriteTPVRemboursement depuis datareader
        /// </summary>
        /// <param name="dataReader">Datareader</param>
        /// <returns></returns>
        private static ControleIntegriteTPVRemboursement ChargerIntegriteTPVRemboursementDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Refund fields are always read, with the amount Mt passed through
            // RetirerZerosInutilesDecimal.
            ControleIntegriteTPVRemboursement entity = new ControleIntegriteTPVRemboursement();
            entity.CollaborateurTiersId = dataReader.GetGuidValue("CollaborateurTiersId");
            entity.DocumentId = dataReader.GetGuidValue("DocumentId");
            entity.Dt = dataReader.GetValue<DateTime>("Dt");
            entity.EntrepriseFacturanteId = dataReader.GetGuidValue("SocieteId");
            entity.Empreinte = dataReader.GetStringValue("Empreinte");
            entity.Libelle = dataReader.GetStringValue("Libelle");
            entity.ModeReglement = dataReader.GetStringValue("ModeReglement");
            // The amount is normalised once here, for every refund.
            entity.Mt = dataReader.GetValue<decimal>("Mt").RetirerZerosInutilesDecimal();
            entity.RemboursementId = dataReader.GetGuidValue("Id");
            entity.TPVCaisseId = dataReader.GetGuidValue("TPVCaisseId");
            entity.TPVJourneeCaisseId = dataReader.GetGuidValue("TPVJourneeCaisseId");
            // With a non-empty Empreinte, NrEnregistrement, DtSysteme and SiteId are read from the
            // joined integrity row. Otherwise they keep their defaults; NrEnregistrement is not
            // set to 0 explicitly as the cash-movement reader does.
            if (!((StringHelper.IsNullOrEmpty(entity.Empreinte))))
            {
                entity.NrEnregistrement = dataReader.GetValue<int>("NrEnregistrement");
                entity.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme");
                entity.SiteId = dataReader.GetGuidValue("SiteId");
            }
            return entity;
        }

        /// <summary>
        /// Charger l'empreinte
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        internal static BusinessResult ChargerEmpreinte(ControleIntegriteDocumentInformation entite)
        {
            // Fills entite.Empreinte in place from the document record that matches the entity's
            // site, société and sequence number. The returned result carries no value, only
            // success or failure.
            BusinessResult result = new BusinessResult();

            using (var dataAccessSession = new GCDataAccessSession(result, typeof(ControleIntegriteDAL)))
            {
                // The lookup key is site, société and NrEnregistrement, the same scope the save
                // guard uses, so at most one row is expected.
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(@"SELECT IDOC.Empreinte FROM GCGestCom.IntegriteDocument IDOC WHERE IDOC.DomaineId = @DOMAINEID AND IDOC.SiteId = @SITEID AND IDOC.SocieteId = @SOCIETEID AND IDOC.NrEnregistrement = @NRENREGISTREMENT"))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", entite.SiteActionId);
                    cmd.SetParam("SOCIETEID", entite.EntrepriseFacturanteId);
                    cmd.SetParam("NRENREGISTREMENT", entite.NrEnregistrement);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // When no row matches, the entity's current Empreinte is left untouched,
                        // so a caller cannot tell a miss from a match by the result alone.
                        if (dataReader.Read())
                        {
                            // Overwrites whatever Empreinte the entity held before the call.
                            entite.Empreinte = dataReader.GetStringValue("Empreinte");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger l'empreinte
        /// </summary>
        /// <param name="entite"></param>
        /// <returns></returns>
        internal static BusinessResult ChargerEmpreinte(ControleIntegriteDocumentLigneTVA entite)
        {
            // Same in-place fill for a VAT-line record, keyed by site, société and
            // NrEnregistrement rather than by the line Id.
            BusinessResult result = new BusinessResult();

            using (var dataAccessSession = new GCDataAccessSession(result, typeof(ControleIntegriteDAL)))
            {
                // The key matches the VAT-line save guard, so the sequence number identifies one
                // line within its site and société.
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(@"SELECT ILT.Empreinte FROM GCGestCom.IntegriteLigneTVADocument ILT WHERE ILT.DomaineId = @DOMAINEID AND ILT.SiteId = @SITEID AND ILT.SocieteId = @SOCIETEID AND ILT.NrEnregistrement = @NRENREGISTREMENT"))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("SITEID", entite.SiteActionId);
                    cmd.SetParam("SOCIETEID", entite.EntrepriseFacturanteId);
                    cmd.SetParam("NRENREGISTREMENT", entite.NrEnregistrement);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // A miss leaves entite.Empreinte unchanged, and the result still reports
                        // only success or failure.
                        if (dataReader.Read())
                        {
                            entite.Empreinte = dataReader.GetStringValue("Empreinte");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        #endregion
    }
}
