/*
 * Loads, for a list of tiers ids, eight separate slices of client data (GRC, company, contact
 * details, invoicing, free zones, documents, transport and EDI), each into its own dictionary
 * keyed by tiers id. Every method follows the same path: it creates a BusinessResult, opens a
 * GCDataAccessSession bound to it, runs one SQL query filtered by the domain from
 * GCService.RenvoyerDomaine() and by the ids passed as the @TIERSID table parameter, maps each row
 * with its own Creation...APartirDataReader helper and stores it under the key column. The
 * dictionary is assigned to the result once the reader is drained, and the session is completed
 * only when the result reports success. The methods share no state and can be called in any order;
 * a caller combines their dictionaries on the same Guid. A requested id that matches no row of a
 * given query is simply missing from that dictionary.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe de DAL pour les clients
    /// </summary>
    public static partial class ClientDAL
    {
        #region méthodes
        /// <summary>
        /// Chargement des listes infos GRC par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes infos grc sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> ChargerClientListesInfosGRCParIds(List<Guid> listeTiersId)
        {
            // The result is built before the session because the session constructor takes it
            // together with the DAL type; its Value is assigned only after the reader loop has
            // finished.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeGRC>>();

            // Session, command and reader are nested using blocks, so they are disposed in reverse
            // order (reader, command, session), including when mapping a row throws.
            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // GRC columns come straight from the client table. The inner join on @TIERSID
                // matches both DomainId and Value, so only clients that are in the list and in the
                // current domain come back; for example ids {A, B, X} where X is not a client of
                // the domain give two rows and a two-entry dictionary.
                string sql = "SELECT C.Id,"
                             + " C.DtDernierDocument,"
                    + " C.NrDernierDocument,"
                    + " C.DtCreation,"
                    + " C.AccepteContactsComm,"
                    + " C.MoyenContactPreferentiel,"
                    + " C.ProfilCommercialId,"
                    + " C.EnvoyerMailDocTPV"
                    + " FROM GCGestCom.Client C"
                    + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id"
                    + " WHERE C.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // Current domain value; since the join also compares TIERS.DomainId with
                    // C.DomaineId, the table rows built from the list must carry this same domain
                    // id to match anything.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Fills the @TIERSID table parameter from the list; the query reads its
                    // DomainId and Value columns. A Guid listed twice makes the join return that
                    // client twice, which the indexer assignment below absorbs. If the table holds
                    // no rows, nothing joins and the dictionary comes back empty.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        // Created inside the reader scope and assigned even when no row is read,
                        // so a successful call yields an empty dictionary rather than a null
                        // Value.
                        var dico = new Dictionary<Guid, ClientFournisseurListeGRC>();

                        while (results.Read())
                        {
                            // The mapper is handed the reader positioned on the current row; the
                            // key is read separately from the Id column just after.
                            ClientFournisseurListeGRC clientlisteGRC = CreationClientListeInfosGRCAPartirDataReader(results);
                            // Indexer assignment rather than Add: a repeated Id, for instance from
                            // a duplicated list entry, overwrites the earlier entry instead of
                            // throwing ArgumentException.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteGRC;
                        }

                        // Assigned after the loop, so Value only ever holds the dictionary once
                        // every row has been mapped.
                        bResult.Value = dico;
                    }

                    // Complete is reached only when the result's success flag is true; otherwise
                    // the session is disposed without it.
                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // The same result object is returned in both cases, so the success flag travels with
            // the dictionary.
            return bResult;    
        }

        /// <summary>
        /// Chargement des listes infos entreprise par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes infos entreprise sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> ChargerClientListesInfosEntrepriseParIds(List<Guid> listeTiersId)
        {
            // Same session, parameter and reader sequence as the GRC loader; only the query,
            // mapper and key column differ.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeEntreprise>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // Company rows come from the enterprise view; the inner join to the description
                // view on ADate = DerniereDescriptionADate keeps only the latest description, so a
                // tiers with no enterprise row or no description at that date is absent.
                // LibCategorieJuridique is NULL when the INSEE code has no category. The
                // parenthesised inner join makes the establishment optional as a whole: Nic comes
                // from the principal repartition whose establishment exists, else NULL. Two
                // principal rows for one enterprise yield two rows, and the indexer keeps the
                // last.
                string sql = "SELECT E.TiersId,"
                    + " E.Siren,"
                    + " E.NrTvaIntracommunautaire,"
                    + " CJ.LibelleCourt AS LibCategorieJuridique,"
                    + " ED.NomCommercial,"
                    + " ED.MontantCapital,"
                    + " ET.Nic,"
                    + " E.LieuInscriptionRCS"
                    + " FROM CFGIP.VueEntreprise E"
                    + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = E.DomaineId AND TIERS.Value = E.TiersId"
                    + " INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND ED.ADate = E.DerniereDescriptionADate"
                    + " LEFT JOIN CFGIP.VueCategorieJuridique CJ ON CJ.CodeInsee = ED.CategorieJuridiqueCodeInsee"
                    + " LEFT JOIN (CFGIP.VueRepartitionEtablissement RE"
                    + " INNER JOIN CFGIP.Etablissement ET ON ET.DomaineId = RE.DomaineId AND ET.Id = RE.EtablissementId)"
                    + " ON RE.DomaineId = E.DomaineId AND RE.EntrepriseTiersId = E.TiersId AND RE.Principal = 1"
                    + " WHERE E.DomaineId =  @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // Besides the WHERE clause, the domain bounds the joins, since every join
                    // condition except the legal category one also compares DomaineId.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Joined on E.TiersId rather than a client id, and no client table is
                    // involved, so any tiers with an enterprise row qualifies, not only clients.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeEntreprise>();

                        while (results.Read())
                        {
                            ClientFournisseurListeEntreprise clientlisteEntreprise = CreationClientListeInfosEntrepriseAPartirDataReader(results);
                            // The key column here is TiersId, since this query selects no Id
                            // column.
                            dico[DataReaderHelper.GetGuidValue(results, "TiersId")] = clientlisteEntreprise;
                        }

                        // Empty when none of the requested tiers has an enterprise row with a
                        // matching latest description.
                        bResult.Value = dico;
                    }

                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Chargement des listes infos coordonnées par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes infos  coordonnées sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonnees>> ChargerClientFournisseurListesCoordonneesParIds(List<Guid> listeTiersId)
        {
            // Shaped like the other loaders, but the query reads the generic tiers view instead of
            // the client table.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonnees>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeCoordonnees>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // Starting from the tiers view, a supplier or any other tiers id in the list is
                // returned as well as a client. The left join on CoordonneesId keeps a tiers whose
                // contact record is missing, with TelephonePortable, TelephoneFax and SiteWeb all
                // NULL; only an id absent from the view, or from another domain, drops out.
                string sql = "SELECT T.Id,"
                    + " CO.TelephonePortable,"
                    + " CO.TelephoneFax,"
                    + " CO.SiteWeb"
                    + " FROM CFGIP.VueTiers T"
                    + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = T.DomaineId AND TIERS.Value = T.Id"
                    + " LEFT JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = T.DomaineId AND CO.Id = T.CoordonneesId"
                    + " WHERE T.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Joined on T.Id, so the list may mix clients and other tiers without any
                    // filtering on tiers type.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeCoordonnees>();

                        while (results.Read())
                        {
                            ClientFournisseurListeCoordonnees clientlisteInfosCoordonnees = CreationClientFournisseurListeInfosCoordonneesAPartirDataReader(results);
                            // CO.Id is not selected, so the only Id column in the row is the tiers
                            // one used as key.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteInfosCoordonnees;
                        }

                        bResult.Value = dico;
                    }

                    // Completion follows the same success check as every loader in this class.
                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Chargement des listes informations facturations par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes informations facturations sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> ChargerClientListesInfosFacturationParIds(List<Guid> listeTiersId)
        {
            // Same sequence as the other loaders; the query below is the only one that reaches
            // other client rows through link tables.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeFacturation>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // Invoicing settings come straight from the client row. CodeParrain is the client
                // code of the sponsor found through ClientParrain, and ComiteEntreprise the client
                // code of the client linked through ClientCE; each nested inner join requires the
                // link and the client view row together, so a link to a client missing from the
                // view gives NULL. A client with two sponsor rows and two ClientCE rows yields 2 x
                // 2 = 4 rows, of which the indexer keeps the last read.
                string sql = "SELECT C.Id, C.TypeFacturationId,"
                    + " C.PaysTaxationId,"
                    + " C.SituationTva,"
                    + " C.RemiseLigne,"
                    + " C.RemisePied,"
                    + " C.DelaiReglement,"
                    + " C.ModeReglement,"
                    + " C.DepotId,"
                    + " C.CategorieTarifaire,"
                    + " C.EncoursAutorise,"
                    + " C.Taux,"
                    + " C.RepresentantId,"
                    + " VC.Code AS CodeParrain,"
                    + " VC2.Code AS ComiteEntreprise"
                    + " FROM GCGestCom.Client C"
                    + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id"
                    + " LEFT JOIN (GCGestCom.ClientParrain CP"
                    + " INNER JOIN CFGIP.VueClient VC ON VC.DomaineId = CP.DomaineId AND VC.TiersId = CP.ParrainId)"
                    + " ON CP.DomaineId = C.DomaineId AND CP.ClientId = C.Id"
                    + " LEFT JOIN (GCGestCom.ClientCE CC"
                    + " INNER JOIN CFGIP.VueClient VC2 ON VC2.DomaineId = CC.DomaineId AND VC2.TiersId = CC.CEId)"
                    + " ON CC.DomaineId = C.DomaineId AND CC.ClientId = C.Id"
                    + " WHERE C.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The domain filter applies to the client; the sponsor and ClientCE joins
                    // inherit it through their DomaineId equalities.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeFacturation>();

                        while (results.Read())
                        {
                            ClientFournisseurListeFacturation clientlisteFacturation = CreationClientListeFacturationAPartirDataReader(results);
                            // Keyed by the client Id; when the sponsor or ClientCE joins multiply
                            // the rows, each later row replaces the earlier entry for that client.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteFacturation;
                        }

                        bResult.Value = dico;
                    }

                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Chargement des listes zones libres par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes zones libres sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> ChargerClientListesZonesLibresParIds(List<Guid> listeTiersId)
        {
            // Same sequence as the other loaders, around the largest query of the class.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeZonesLibres>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {

                // Four CTEs turn per-client free zone rows into fixed columns with PIVOT on the
                // zone's Ordre: six text, six list, two date and four numeric slots, each
                // restricted to client zones ('CLI') of one type. For example a client with text
                // zones Ordre 1 = 'A' and Ordre 3 = 'C' gets ZlAlpha1 'A', ZlAlpha2 NULL, ZlAlpha3
                // 'C'; an Ordre outside the listed numbers is dropped, and MIN keeps the lowest
                // value if an Ordre repeats. List zones are turned into their Libelle through the
                // value table before pivoting.
                string sql = @"WITH CTE_ZoneLibreTexte (
                                                ClientId,
                                                DomaineId,
                                                ZlAlpha1,
                                                ZlAlpha2,
                                                ZlAlpha3,
                                                ZlAlpha4,
                                                ZlAlpha5,
                                                ZlAlpha6
                                            )
                                            AS
                                            (
                                            SELECT ClientId,DomaineId,pvt.[1] AS ZlAlpha1, pvt.[2] AS ZlAlpha2, pvt.[3] AS ZlAlpha3,pvt.[4] AS ZlAlpha4, pvt.[5] AS ZlAlpha5, pvt.[6] AS ZlAlpha6
                                            FROM (SELECT czlt.ClientId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
                                            FROM GCGestCom.TiersZoneLibre tzl
                                            INNER JOIN GCGestCom.ClientZoneLibreTexte czlt ON tzl.Id = czlt.TiersZoneLibreId
                                            AND tzl.DomaineId = czlt.DomaineId
                                            WHERE czlt.DomaineId= @DOMAINEID
                                            AND tzl.TypeZoneLibreTiersId = 'ALPHA'
                                            AND tzl.TypeTiersId = 'CLI'
                                            ) test 
                                            PIVOT (MIN(Valeur) FOR Ordre IN ([1],[2],[3],[4],[5],[6])) pvt		
                                            ),
                                            CTE_ZoneLibreListe (
                                                ClientId,
                                                DomaineId,
                                                ZlListe1,
                                                ZlListe2,
                                                ZlListe3,
                                                ZlListe4,
                                                ZlListe5,
                                                ZlListe6
                                            )
                                            AS
                                            (
                                            SELECT ClientId,DomaineId,pvt.[1] AS ZlListe1, pvt.[2] AS ZlListe2, pvt.[3] AS ZlListe3,pvt.[4] AS ZlListe4, pvt.[5] AS ZlListe5, pvt.[6] AS ZlListe6
                                            FROM (SELECT czlt.ClientId,czlt.DomaineId, tzl.Ordre, ZLLV.Libelle
                                            FROM GCGestCom.TiersZoneLibre tzl
                                            INNER JOIN GCGestCom.ClientZoneLibreListe czlt ON tzl.Id = czlt.TiersZoneLibreId
                                            AND tzl.DomaineId = czlt.DomaineId
											INNER JOIN GCGestCom.TiersZoneLibreListeValeur ZLLV ON ZLLV.DomaineId = czlt.DomaineId AND ZLLV.Id = czlt.ValeurId 
                                            WHERE czlt.DomaineId= @DOMAINEID
                                            AND tzl.TypeZoneLibreTiersId = 'LISTE'
                                            AND tzl.TypeTiersId = 'CLI'
                                            ) test 
                                            PIVOT (MIN(Libelle) FOR Ordre IN ([1],[2],[3],[4],[5],[6])) pvt
                                            ),
                                            CTE_ZoneLibreDate (
                                                ClientId,
                                                DomaineId,
                                                ZlDate1,
                                                ZlDate2
                                            )
                                             AS
                                            (
                                            SELECT ClientId,DomaineId,pvt.[1] AS ZlDate1,pvt.[2] AS ZlDate2
                                            FROM (SELECT czlt.ClientId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
                                            FROM GCGestCom.TiersZoneLibre tzl
                                            INNER JOIN GCGestCom.ClientZoneLibreDate czlt ON tzl.Id = czlt.TiersZoneLibreId
                                            AND tzl.DomaineId = czlt.DomaineId
                                            WHERE czlt.DomaineId= @DOMAINEID
                                            AND tzl.TypeZoneLibreTiersId = 'DATE'
                                            AND tzl.TypeTiersId = 'CLI'
                                            ) test 
                                            PIVOT (MIN(Valeur) FOR Ordre IN ([1],[2])) pvt	
                                            ),
                                            CTE_ZoneLibreNumerique (
                                                ClientId,
                                                DomaineId,
                                                ZlNumerique1,
                                                ZlNumerique2,
                                                ZlNumerique3,
                                                ZlNumerique4
                                            )
                                             AS
                                            (
                                            SELECT ClientId,DomaineId,pvt.[1] AS ZlNumerique1,pvt.[2] AS ZlNumerique2, pvt.[3] AS ZlNumerique3, pvt.[4] AS ZlNumerique4
                                            FROM (SELECT czlt.ClientId,czlt.DomaineId,czlt.Valeur,tzl.Ordre
                                            FROM GCGestCom.TiersZoneLibre tzl
                                            INNER JOIN GCGestCom.ClientZoneLibreNumerique czlt ON tzl.Id = czlt.TiersZoneLibreId
                                            AND tzl.DomaineId = czlt.DomaineId
                                            WHERE czlt.DomaineId= @DOMAINEID
                                            AND tzl.TypeZoneLibreTiersId = 'NUM'
                                            AND tzl.TypeTiersId = 'CLI'
                                            ) test 
                                            PIVOT (MIN(Valeur) FOR Ordre IN ([1],[2],[3],[4])) pvt
                                            )
                                            SELECT C.Id,
                                            ZlAlpha1,
                                            ZlAlpha2,
                                            ZlAlpha3,
                                            ZlAlpha4,
                                            ZlAlpha5,
                                            ZlAlpha6,
                                            ZlListe1,
                                            ZlListe2,
                                            ZlListe3,
                                            ZlListe4,
                                            ZlListe5,
                                            ZlListe6,
                                            ZlDate1,
                                            ZlDate2,
                                            ZlNumerique1,
                                            ZlNumerique2,
                                            ZlNumerique3,
                                            ZlNumerique4
                                            FROM GCGestCom.Client C
                                            INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id
                                            LEFT JOIN CTE_ZoneLibreTexte ON CTE_ZoneLibreTexte.ClientId = C.Id AND CTE_ZoneLibreTexte.DomaineId = C.DomaineId
                                            LEFT JOIN CTE_ZoneLibreListe ON CTE_ZoneLibreListe.ClientId = C.Id AND CTE_ZoneLibreListe.DomaineId = C.DomaineId
                                            LEFT JOIN CTE_ZoneLibreDate ON CTE_ZoneLibreDate.ClientId = C.Id AND CTE_ZoneLibreDate.DomaineId = C.DomaineId
                                            LEFT JOIN CTE_ZoneLibreNumerique ON CTE_ZoneLibreNumerique.ClientId = C.Id AND CTE_ZoneLibreNumerique.DomaineId = C.DomaineId
                                             WHERE C.DomaineId = @DOMAINEID";

                // The CTEs cover every client of the domain; the final select narrows them to the
                // requested clients through @TIERSID, and its left joins keep a client that has no
                // zone of some type, with those columns NULL.
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // @DOMAINEID appears in each of the four CTEs and in the final WHERE; this
                    // single parameter value serves all five uses.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Only the final select joins @TIERSID, so the list does not shrink the pivot
                    // work done in the CTEs.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeZonesLibres>();

                        while (results.Read())
                        {
                            ClientFournisseurListeZonesLibres clientlisteZonesLibres = CreationClientFournisseurListeZonesLibresAPartirDataReader(results);
                            // Pivoting leaves one row per client and domain in each CTE, so the
                            // left joins add no duplicate rows; a repeated key only comes from a
                            // repeated list entry.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteZonesLibres;
                        }

                        // Empty when no requested id is a client of the domain; clients without
                        // any zone still appear with all zone columns NULL.
                        bResult.Value = dico;
                    }

                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Chargement des listes documents par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes documents sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> ChargerClientListesDocumentsParIds(List<Guid> listeTiersId)
        {
            // Same sequence as the other loaders; the query reads one block of columns per
            // document type code.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeDocuments>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // Each of the five document type codes gets its own aliased left join on
                // FormeDocumentClient, with a nested inner join to TypeFormeDocument fixing the
                // type, so the columns come out as FormePapier, FormeMail and NbExemplaires
                // suffixed with the code. A client without settings for a code still appears, with
                // NULL in those three columns. Supporting another code means adding a join block
                // with its three aliased columns.
                string sql = "SELECT C.Id,"
                             + " FDBL.FormePapier AS FormePapierBL,"
                             + " FDBL.FormeMail AS FormeMailBL,"
                             + " FDBL.NbExemplaires AS NbExemplairesBL,"
                             + " FDCM.FormePapier AS FormePapierCM,"
                             + " FDCM.FormeMail AS FormeMailCM,"
                             + " FDCM.NbExemplaires AS NbExemplairesCM,"
                             + " FDDV.FormePapier AS FormePapierDV,"
                             + " FDDV.FormeMail AS FormeMailDV,"
                             + " FDDV.NbExemplaires AS NbExemplairesDV,"
                             + " FDFA.FormePapier AS FormePapierFA,"
                             + " FDFA.FormeMail AS FormeMailFA,"
                             + " FDFA.NbExemplaires AS NbExemplairesFA,"
                             + " FDRS.FormePapier AS FormePapierRS,"
                             + " FDRS.FormeMail AS FormeMailRS,"
                             + " FDRS.NbExemplaires AS NbExemplairesRS,"
                             + " C.LanguageId,"
                             + " C.EstDocCompatibleEDI"
                             + " FROM GCGestCom.Client C"
                             + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id"
                             + " LEFT JOIN (GCGestCom.FormeDocumentClient FDBL"
                                        + " INNER JOIN GCGestCom.TypeFormeDocument TFDBL"
                                        + " ON TFDBL.Id = FDBL.TypeFormeDocumentId"
                                        + " AND TFDBL.Id = 'BL')"
                             + " ON FDBL.DomaineId = C.DomaineId AND FDBL.ClientId = C.Id"
                             + " LEFT JOIN (GCGestCom.FormeDocumentClient FDCM"
                                        + " INNER JOIN GCGestCom.TypeFormeDocument TFDCM"
                                        + " ON TFDCM.Id = FDCM.TypeFormeDocumentId"
                                        + " AND TFDCM.Id = 'CM')"
                             + " ON FDCM.DomaineId = C.DomaineId AND FDCM.ClientId = C.Id"
                             + " LEFT JOIN (GCGestCom.FormeDocumentClient FDDV"
                                        + " INNER JOIN GCGestCom.TypeFormeDocument TFDDV"
                                        + " ON TFDDV.Id = FDDV.TypeFormeDocumentId"
                                        + " AND TFDDV.Id = 'DV')"
                             + " ON FDDV.DomaineId = C.DomaineId AND FDDV.ClientId = C.Id"
                             + " LEFT JOIN (GCGestCom.FormeDocumentClient FDFA"
                                        + " INNER JOIN GCGestCom.TypeFormeDocument TFDFA"
                                        + " ON TFDFA.Id = FDFA.TypeFormeDocumentId"
                                        + " AND TFDFA.Id = 'FA')"
                             + " ON FDFA.DomaineId = C.DomaineId AND FDFA.ClientId = C.Id"
                             + " LEFT JOIN (GCGestCom.FormeDocumentClient FDRS"
                                        + " INNER JOIN GCGestCom.TypeFormeDocument TFDRS"
                                        + " ON TFDRS.Id = FDRS.TypeFormeDocumentId"
                                        + " AND TFDRS.Id = 'RS')"
                             + " ON FDRS.DomaineId = C.DomaineId AND FDRS.ClientId = C.Id"
                             + " WHERE C.DomaineId = @DOMAINEID";
                            
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The domain filter applies to the client; each document join inherits it
                    // through FDxx.DomaineId = C.DomaineId.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeDocuments>();

                        while (results.Read())
                        {
                            ClientFournisseurListeDocuments clientlisteDocuments = CreationClientListeDocumentsAPartirDataReader(results);
                            // Two settings rows of the same type for one client would double that
                            // client's row; the indexer keeps the last one read.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteDocuments;
                        }

                        // One entry per requested client of the domain, whatever document settings
                        // exist.
                        bResult.Value = dico;
                    }

                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }
        
        /// <summary>
        /// Chargement des listes informations transports par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes informations transports sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> ChargerClientListesInfosTransportParIds(List<Guid> listeTiersId)
        {
            // Same sequence as the other loaders, but rows start from the
            // client-to-delivery-address link rather than from the client.
            BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>> bResult = new BusinessResult<Dictionary<Guid, ClientFournisseurListeTransport>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {

                // The CTE pivots an address's delivery weekdays into seven columns whose value is
                // the day id itself: ids 1 to 6 fill Jour1 to Jour6 and id 0 fills Jour7. An
                // address delivered on days 1 and 0 gets Jour1 = 1, Jour7 = 0 and NULL elsewhere,
                // so a non-NULL column means that day is set; any other id is ignored. The CTE is
                // matched to each client address by AdresseLivraisonId and DomaineId.
                string sql = @"WITH CTE_JourLivraison (AdresseLivraisonId,DomaineId,Jour1,Jour2,Jour3,Jour4,Jour5,Jour6,Jour7)
                                         AS (SELECT AdresseLivraisonId, DomaineId, pvt.[1] AS Jour1, pvt.[2] AS Jour2,
                                            pvt.[3] AS Jour3,pvt.[4] AS Jour4, pvt.[5] AS Jour5, pvt.[6] AS Jour6, pvt.[0] AS Jour7
                                            FROM (SELECT aljs.AdresseLivraisonId, aljs.DomaineId, aljs.JourSemaineId
                                            FROM GCGestCom.AdresseLivraisonJourSemaine aljs
                                            ) Jour
                                            PIVOT(MIN(JourSemaineId) FOR JourSemaineId IN([1],[2],[3],[4],[5],[6],[0])) pvt
                                            )
                                            SELECT CA.ClientId,
                                            AL.TransporteurId,
                                            AL.TypeFacturationPortId,
                                            AL.EmballageParDefautId,
                                            ALC.Contenu AS ConsignesPreparation,
                                            ALR.Contenu AS RemarquesLivraison,
                                            Jour1,Jour2,Jour3,Jour4,Jour5,Jour6,Jour7
                                            FROM GCGestCom.ClientAdresseLivraison CA
                                            INNER JOIN GCGestCom.AdresseLivraison AL ON AL.DomaineId = CA.DomaineId AND CA.AdresseLivraisonId = AL.AdresseId
                                            INNER JOIN @TIERSID TIERS ON TIERS.DomainId = CA.DomaineId AND TIERS.Value = CA.ClientId
                                            LEFT JOIN CTE_JourLivraison ON CTE_JourLivraison.AdresseLivraisonId = CA.AdresseLivraisonId AND CTE_JourLivraison.DomaineId = CA.DomaineId
                                            LEFT JOIN GCGestCom.AdresseLivraisonConsignes ALC ON ALC.DomaineId = AL.DomaineId AND ALC.AdresseLivraisonId = CA.AdresseLivraisonId
                                            LEFT JOIN GCGestCom.AdresseLivraisonRemarque ALR ON ALR.DomaineId = CA.DomaineId AND ALR.AdresseLivraisonId = CA.AdresseLivraisonId
                                            WHERE CA.AdresseParDefaut = 'true' AND CA.DomaineId = @DOMAINEID";
                                            
                // A client appears only through a default address that also exists in
                // AdresseLivraison, so a client with no such address is absent from the
                // dictionary; missing weekdays, preparation instructions or delivery remarks leave
                // NULL columns.
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The domain filter applies to the client-address link; the address,
                    // instruction and remark joins reuse its DomaineId.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Joined on CA.ClientId, so each list entry is compared with the client side
                    // of the address link.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, ClientFournisseurListeTransport>();

                        while (results.Read())
                        {
                            ClientFournisseurListeTransport clientlisteTransport = CreationClientFournisseurListeInfosTransportAPartirDataReader(results);
                            // Keyed by ClientId because the query has no Id column; a client with
                            // several default addresses yields several rows and keeps the last one
                            // read.
                            dico[DataReaderHelper.GetGuidValue(results, "ClientId")] = clientlisteTransport;
                        }

                        // Holds only the requested clients that have a default delivery address.
                        bResult.Value = dico;
                    }

                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Chargement des listes informations EDI par IDs tiers
        /// </summary>
        /// <param name="listeTiersId">Liste des ids des tiers</param>
        /// <returns>Listes informations EDI sur les tiers</returns>
        public static BusinessResult<Dictionary<Guid, InformationsEDI>> ChargerClientListesInformationsEDIParIds(List<Guid> listeTiersId)
        {
            // Unlike the transport loader, a requested client of the domain yields a row even
            // without a default delivery address, since that join is optional here.
            BusinessResult<Dictionary<Guid, InformationsEDI>> bResult = new BusinessResult<Dictionary<Guid, InformationsEDI>>();

            using (GCDataAccessSession session = new GCDataAccessSession(bResult, typeof(ClientDAL)))
            {
                // The left join to delivery addresses is limited to the default address, so
                // GLNLivraison comes from that address, or is NULL when the client has none. The
                // indexer assignment below keeps only the last row read.
                string sql = "SELECT C.Id,"
                             + " C.FormePapierEtiqColis,"
                             + " C.NbExemplairesEtiqColis,"
                             + " C.FormePapierEtiqPalette,"
                             + " C.NbExemplairesEtiqPalette,"
                             + " C.DematFactures,"
                             + " C.GLNFacturation,"
                             + " C.GLNCommande,"
                             + " AL.GLNLivraison"
                             + " FROM GCGestCom.Client C"
                             + " INNER JOIN @TIERSID TIERS ON TIERS.DomainId = C.DomaineId AND TIERS.Value = C.Id" 
                             + " LEFT JOIN(GCGestCom.ClientAdresseLivraison CAL INNER JOIN GCGestCom.AdresseLivraison AL ON AL.DomaineId = CAL.DomaineId AND AL.AdresseId = CAL.AdresseLivraisonId )ON CAL.DomaineId = C.DomaineId AND CAL.ClientId = C.Id AND CAL.AdresseParDefaut = 'true'"
                             + " WHERE C.DomaineId = @DOMAINEID";
                            
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The domain filter applies to the client and is carried into the address link
                    // through CAL.DomaineId = C.DomaineId.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Same table parameter as the other loaders, joined on the client Id.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeTiersId, "@TIERSID", command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        var dico = new Dictionary<Guid, InformationsEDI>();

                        while (results.Read())
                        {
                            InformationsEDI clientlisteInformationsEDI = CreationClientFournisseurListeInformationsEDIAPartirDataReader(results);
                            // Re-reading a client id replaces the earlier entry instead of
                            // throwing, which several default addresses for one client can cause.
                            dico[DataReaderHelper.GetGuidValue(results, "Id")] = clientlisteInformationsEDI;
                        }

                        // Every requested client of the domain has an entry, with the label,
                        // invoicing and order settings taken from its own client row.
                        bResult.Value = dico;
                    }

                    // Completion follows the same success check as every loader in this class.
                    if (bResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // Returned with its success flag, like the other loaders.
            return bResult;
        }
        #endregion
    }
}
