/*
 * Reads and writes connector configuration for the current domain using raw SQL. It runs list and
 * detail queries over the connector table and its LEFT-joined parameter tables, looks up external
 * document states and article property mappings, and runs update-or-insert and insert statements
 * for the connector row and its per-area settings. Every method follows the same sequence: create
 * a typed result, open a GCDataAccessSession built around it, create a command, set @DOMAINEID
 * from GCService.RenvoyerDomaine, execute, map rows through the Construire helpers, and call
 * Complete only while the result reports success. Every statement filters or stamps rows by
 * DomaineId, so it only reads or writes rows of the current domain.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {
        /// <summary>
        /// Charger la liste des connecteurs
        /// </summary>
        public static BusinessResult<List<ConnecteurListe>> ChargerConnecteurListes()
        {
            // The result is created before any query runs, and its Value is set to an empty list
            // right away.
            BusinessResult<List<ConnecteurListe>> result = new BusinessResult<List<ConnecteurListe>>();
            // Because Value already holds an empty list, a domain with no connectors yields an
            // empty list and never a missing one.
            result.Value = new List<ConnecteurListe>();
            // The session is built around result and the owning type. It wraps the command below,
            // and Complete is called on it at the end of the block.
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                // LEFT JOINs keep every connector of the domain, even one that lacks a parameter
                // row. For example, a connector with no ParamEnvoiArticlesConnecteur row still
                // comes back, with CategorieTarifaire and FiltreTravauxArticle as NULL. Both
                // parameter tables have a TypeSelectionEnvoiConnecteurId column, so the two are
                // aliased apart. EtatFenetre is joined through the client parameters, so
                // CodeFiltre is NULL whenever there is no client parameter row or no
                // EtatFenetreId.
                var strSql = @"SELECT Connecteur.Id, Connecteur.Code, ModeCommunicationConnecteurId, TypeConnecteurId,
                                   PEAC.CategorieTarifaire, PEAC.FiltreTravauxArticle, 
                                    PEAC.TypeSelectionEnvoiConnecteurId as TypeSelectionArticleEnvoi , PECC.EnvoyerContacts, 
                                    PECC.TypeSelectionEnvoiConnecteurId as TypeSelectionClientEnvoi, PECC.EtatFenetreId, 
                                    PRDC.GenererReglement, PRDC.TypeDocument,
                                    PRTC.ReceptionnerTousClients, 
                                    ET.Code as CodeFiltre
                                    FROM GCGestCom.Connecteur 
                                    LEFT JOIN GCGestCom.ParamEnvoiArticlesConnecteur PEAC on 
                                    PEAC.DomaineId= Connecteur.DomaineId AND PEAC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamEnvoiClientsConnecteur PECC on 
                                    PECC.DomaineId= Connecteur.DomaineId AND PECC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamReceptionDocumentsConnecteur PRDC on 
                                    PRDC.DomaineId= Connecteur.DomaineId AND PRDC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamReceptionTiersConnecteur PRTC on 
                                    PRTC.DomaineId= Connecteur.DomaineId AND PRTC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN Commun.EtatFenetre ET on 
                                    ET.DomaineId= PECC.DomaineId AND ET.Id = PECC.EtatFenetreId
                               WHERE Connecteur.DomaineId = @DOMAINEID";

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    // The domain is the only parameter. Every join also matches on DomaineId, so
                    // the parameter rows come from the same domain as the connector.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows are appended in the order the reader returns them. The query
                            // has no ORDER BY, so that order is not guaranteed.
                            result.Value.Add(ConstruireConnecteurListe(reader));
                        }
                    }
                }

                // Complete is reached only when nothing has marked the result as failed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
                // The return sits inside the using block, so the session is disposed after the
                // result is handed back.
                return result;
            }
        }

        /// <summary>
        /// Chargement de la liste des connecteurs
        /// </summary>
        /// <param name="etendue">étendue du chargement</param>
        /// <param name="filtre">filtre de recherche</param>
        /// <returns>la liste des connecteurs</returns>
        public static BusinessResult<IEnumerable<Connecteur>> ChargerListeConnecteur(ConnecteurEtendueEnum etendue,
            ConnecteurFiltre filtre)
        {
            // Only filtre is checked; etendue is an enum value and is passed on as it is.
            Requires.NotNull(filtre, "filtre");

            var result = new BusinessResult<IEnumerable<Connecteur>>();

            // Rows are collected in a local list, which is assigned to result.Value only at the
            // end.
            var list = new List<Connecteur>();
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                // Préparer la requête sql
                var select = ConstruireSelectConnecteurRequeteChargementListe(etendue);

                // Join
                select.Append(" FROM GCGestCom.Connecteur C");
                // The join text depends on both etendue and filtre. It must use the alias C
                // declared just above, and it must supply every table that the column list from
                // ConstruireSelectConnecteurRequeteChargementListe refers to.
                select.Append(ConstruireJointuresConnecteurRequeteChargementListe(etendue, filtre));

                select.Append(" WHERE C.DomaineId = @DOMAINEID");

                // Critère sur le statut
                if (filtre.EstVisible)
                {
                    // The visibility test is added only when EstVisible is true. With EstVisible
                    // true, only rows whose EstVisible equals true are returned. With false, no
                    // visibility condition is added and both visible and hidden connectors come
                    // back.
                    select.Append(" AND C.EstVisible = @ESTVISIBLE");
                }

                    using (var cmd = session.CreateSqlCommand(select.ToString()))
                    {
                        // Informations communes
                        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                        // Informations filtres
                        if (filtre.EstVisible)
                        {
                            // This parameter is set under the same condition that added
                            // @ESTVISIBLE to the text, so the SQL and the parameter list stay in
                            // step.
                            cmd.SetParam("ESTVISIBLE", filtre.EstVisible);
                        }

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each row is mapped according to the same etendue that shaped the
                                // column list, so the mapper reads only the columns this load
                                // included.
                                list.Add(ConstruireConnecteurAvecEtendueDeChargement(reader, etendue));
                            }
                        }
                    }


                if (result.IsSuccess)
                {
                    session.Complete();
                }

                // The list is assigned whatever IsSuccess reports.
                result.Value = list;
                return result;
            }
        }

        /// <summary>
        /// Charger un connecteur
        /// </summary>
        /// <param name="connecteurId">Id du connecteur</param>
        public static BusinessResult<Connecteur> ChargerConnecteur(Guid connecteurId)
        {
            BusinessResult<Connecteur> result = new BusinessResult<Connecteur>();
            // A fresh Connecteur is created up front. If no row matches the id, that empty
            // instance is returned as Value rather than null.
            Connecteur connecteur = new Connecteur();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                // This is a wider column set than the list query. It adds the sync state from
                // EtatSynchroConnecteur and the deposit, site, company, carrier and family
                // settings. PRDC.DepotId is aliased DepotReceptionId so it does not clash with
                // PEAC.DepotId. Connectors without sync or parameter rows still load, with those
                // columns NULL.
                var strSql = @"SELECT Connecteur.Id, Connecteur.Code, ModeCommunicationConnecteurId, TypeConnecteurId, TypeMiseAJourConnecteurId, CheminExport, CheminImport,
                                    EstVisible, AdresseSiteWeb, Cle, TypeVersionPrestashopId, CodeLangueExterne, ESC.TypeEtatSynchroConnecteurId, ESC.DtDerniereReception,
                                    ESC.DtDernierEnvoi, ESC.AttenteReception, PEAC.CategorieTarifaire, PEAC.FiltreTravauxArticle, PEAC.DepotId,
                                    PEAC.TypeSelectionEnvoiConnecteurId as TypeSelectionArticleEnvoi, PEAC.UniteVente, PECC.EnvoyerContacts, 
                                    PECC.TypeSelectionEnvoiConnecteurId as TypeSelectionClientEnvoi, PECC.EtatFenetreId,
                                    PRDC.EtatDocExterneIntegresId, PRDC.GenererReglement, PRDC.TypeDocument, PRDC.TransporteurID,
                                    PRDC.SiteId, PRDC.SocieteId, PRDC.DepotId as DepotReceptionId,
                                    PRTC.ReceptionnerTousClients, PRTC.FamilleFournisseurId, PRTC.FamilleClientId,
                                    ET.Code  as CodeFiltre
                                    FROM GCGestCom.Connecteur 
                                    LEFT JOIN GCGestCom.EtatSynchroConnecteur ESC on 
                                    ESC.DomaineId = Connecteur.DomaineId AND ESC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamEnvoiArticlesConnecteur PEAC on 
                                    PEAC.DomaineId= Connecteur.DomaineId AND PEAC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamEnvoiClientsConnecteur PECC on 
                                    PECC.DomaineId= Connecteur.DomaineId AND PECC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamReceptionDocumentsConnecteur PRDC on 
                                    PRDC.DomaineId= Connecteur.DomaineId AND PRDC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN GCGestCom.ParamReceptionTiersConnecteur PRTC on 
                                    PRTC.DomaineId= Connecteur.DomaineId AND PRTC.ConnecteurId = Connecteur.Id
                                    LEFT JOIN Commun.EtatFenetre ET on 
                                    ET.DomaineId= PECC.DomaineId AND ET.Id = PECC.EtatFenetreId
                                WHERE Connecteur.DomaineId = @DOMAINEID 
                                AND Connecteur.Id = @ID";

                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The id and the domain together pick the connector, so a connector id from
                    // another domain finds no row.
                    cmd.SetParam("ID", connecteurId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (reader.Read())
                        {
                            // ConstruireConnecteur fills the instance created above instead of
                            // returning a new one.
                            ConstruireConnecteur(reader, connecteur);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Value is assigned after the session has been disposed. It holds either the filled
            // connector or the empty instance.
            result.Value = connecteur;
            return result;
        }

        /// <summary>
        /// Chargement d'une liste de CorrespondanceProprieteArticleConnecteur pour le connecteur
        /// </summary>
        /// <param name="connecteurId">identifiant du connecteur</param>
        /// <returns>La liste demandée</returns>
        public static BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> ChargerListeCorrespondanceProprieteArticleConnecteur(Guid connecteurId)
        {
            BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> result = new BusinessResult<List<CorrespondanceProprieteArticleConnecteur>>();
            // An empty list is preset, so a connector without mappings yields zero entries.
            result.Value = new List<CorrespondanceProprieteArticleConnecteur>();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                // The rows are ordered by ProprieteArticleConnecteurId, so callers receive the
                // mappings sorted by internal property id.
                var strSql = @"SELECT ProprieteArticleConnecteurId, ProprieteArticleExterneConnecteurId, EstSelectionnee 
                                 FROM GCGestCom.CorrespondanceProprieteArticleConnecteur 
                                 WHERE DomaineId = @DOMAINEID
                                 AND ConnecteurId = @ID
                                 ORDER BY ProprieteArticleConnecteurId";

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", connecteurId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes one mapping object through
                            // ConstruireCorrespondanceProprieteArticleConnecteur.
                            result.Value.Add(ConstruireCorrespondanceProprieteArticleConnecteur(reader));
                        }
                    }
                }


                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }

        /// <summary>
        /// Loads every external document state of the domain for all connectors, sorted by Code.
        /// The ConnecteurId column tells which connector each state belongs to.
        /// </summary>
        public static BusinessResult<List<EtatDocumentExterneConnecteur>> ChargerListeEtatDocumentExterne()
        {
            BusinessResult<List<EtatDocumentExterneConnecteur>> result = new BusinessResult<List<EtatDocumentExterneConnecteur>>();
            result.Value = new List<EtatDocumentExterneConnecteur>();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                var strSql = @"SELECT Id, Code, Libelle, ConnecteurId
                                    FROM GCGestCom.EtatDocumentExterneConnecteur 
                                    WHERE DomaineId = @DOMAINEID
                                    ORDER BY Code";

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The list and single-state loaders share
                            // ConstruireEtatDocumentExterneConnecteur and select the same four
                            // columns.
                            result.Value.Add(ConstruireEtatDocumentExterneConnecteur(reader));
                        }
                    }
                }


                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }

        /// <summary>
        /// Returns only the ids of the external document states chosen for integration for one
        /// connector. The ids are read from the link table rather than as full state objects.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerListeEtatDocumentExterneConnecteur(Guid connecteurId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                var strSql = @"SELECT EtatDocumentExterneConnecteurId
                                    FROM GCGestCom.ParamReceptionDocConnecteurEtatDocExtAIntegrer 
                                    WHERE DomaineId = @DOMAINEID 
                                    AND ConnecteurId = @ID";

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", connecteurId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {

                            // The column is read as a non-nullable Guid, since the link table
                            // holds one state id per row.
                            result.Value.Add(DataReaderHelper.GetValue<Guid>(reader, "EtatDocumentExterneConnecteurId"));

                        }
                    }
                }


                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }


        /// <summary>
        /// Loads a single external document state by its id within the current domain.
        /// </summary>
        public static BusinessResult<EtatDocumentExterneConnecteur>
            ChargerEtatDocumentExterneConnecteur(Guid etatDocumentId)
        {
            BusinessResult<EtatDocumentExterneConnecteur> result = new BusinessResult<EtatDocumentExterneConnecteur>();
            // Value starts as an empty state object and is replaced only when a row is found. An
            // unknown id therefore yields an empty object, not null.
            result.Value = new EtatDocumentExterneConnecteur();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                var strSql = @"SELECT Id, Code, Libelle, ConnecteurId
                                    FROM GCGestCom.EtatDocumentExterneConnecteur 
                                    WHERE DomaineId = @DOMAINEID 
                                    AND Id = @ID";

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", etatDocumentId);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The reader is advanced once, so at most one state is mapped.
                            result.Value = ConstruireEtatDocumentExterneConnecteur(reader);
                        }
                    }
                }


                if (result.IsSuccess)
                {
                    session.Complete();
                }
                return result;
            }
        }

        /// <summary>
        /// Charger les parametres d'un connecteur
        /// </summary>
        /// <returns>les parametres</returns>
        public static BusinessResult<ParamConnecteur> ChargerParamConnecteur()
        {
            // Value is assigned only when the domain has a settings row, and is left unset
            // otherwise.
            BusinessResult<ParamConnecteur> result = new BusinessResult<ParamConnecteur>();

            // This query has no connector condition: the settings are read per domain, and only
            // the first row is used.
            var strSql = @"SELECT PC.DtDemarrage, PC.DtActualisation FROM GCGestCom.ParamConnecteur PC WHERE DomaineId = @DOMAINEID";

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {

                using (var cmd = session.CreateSqlCommand(strSql))
                {

                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Both dates are read as nullable, so a NULL column gives a DateTime?
                            // with no value instead of failing.
                            var paramConnecteur = new ParamConnecteur()
                            {
                                DtDemarrage = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtDemarrage"),
                                DtActualisation = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtActualisation")
                            };
                            result.Value = paramConnecteur;
                        }
                    }

                    // Here the success check and the return sit inside the command's using block,
                    // so Complete runs before the command is disposed.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                    return result;
                }

            }
        }

        /// <summary>
        /// Updates the connector row in place, or inserts it when no row with this id exists in the
        /// domain.
        /// </summary>
        public static BusinessResult SauverConnecteurBase(Connecteur connecteur)
        {
            Requires.NotNull(connecteur, "connecteur");

            BusinessResult result = new BusinessResult();

            // The UPDATE runs first, and @@ROWCOUNT tells whether it matched a row. For example,
            // an id that is not yet stored updates 0 rows, so the INSERT runs. An existing id is
            // updated and the INSERT is skipped. The caller must supply the id, because the INSERT
            // uses @ID as it is.
            var strSql = @"UPDATE GCGestCom.Connecteur
                                SET Code = @CODE, 
                                    AdresseSiteWeb = @ADRESSESITEWEB,
                                    CheminExport = @CHEMINEXPORT,
                                    CheminImport = @CHEMINIMPORT,
                                    EstVisible = @ESTVISIBLE,
                                    Cle = @CLE,
                                    ModeCommunicationConnecteurId = @MODECOMMUNICATION,
                                    TypeConnecteurId = @TYPECONNECTEUR, 
                                    TypeVersionPrestashopId = @TYPEVERSIONPRESTASHOP,
                                    CodeLangueExterne = @CODELANGUEEXTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.Connecteur(Id, Code, AdresseSiteWeb, CheminExport, CheminImport, EstVisible, 
                                    Cle, ModeCommunicationConnecteurId, TypeConnecteurId, TypeVersionPrestashopId, CodeLangueExterne, DomaineId)
                                    VALUES(@ID, @CODE, @ADRESSESITEWEB, @CHEMINEXPORT, @CHEMINIMPORT, @ESTVISIBLE, @CLE, 
                                    @MODECOMMUNICATION, @TYPECONNECTEUR, @TYPEVERSIONPRESTASHOP, @CODELANGUEEXTERNE, @DOMAINEID)
                                END ";
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("ID", connecteur.Id);
                    // The code is stored in upper case, so "web01" becomes "WEB01". The casing
                    // follows the current culture, and Code must be non-null because ToUpper is
                    // called on it.
                    cmd.SetParam("CODE", connecteur.Code.ToUpper(CultureInfo.CurrentCulture));
                    cmd.SetParam("ADRESSESITEWEB", connecteur.AdresseSiteWeb);
                    cmd.SetParam("CHEMINEXPORT", connecteur.CheminExport);
                    cmd.SetParam("CHEMINIMPORT", connecteur.CheminImport);
                    cmd.SetParam("ESTVISIBLE", connecteur.EstVisible);
                    cmd.SetParam("CLE", connecteur.Cle);
                    // Enum values are stored through EnumHelper.GetDataValue, which is the same
                    // mapping the readers are expected to reverse.
                    cmd.SetParam("MODECOMMUNICATION", EnumHelper.GetDataValue(connecteur.ModeCommunication));
                    cmd.SetParam("TYPECONNECTEUR", EnumHelper.GetDataValue(connecteur.TypeConnecteur));
                    // The version type is optional. When it has no value, null is sent; otherwise
                    // it goes through the same enum mapping as the other enum columns.
                    cmd.SetParam("TYPEVERSIONPRESTASHOP", !connecteur.TypeVersionPrestashop.HasValue ? null : EnumHelper.GetDataValue(connecteur.TypeVersionPrestashop));
                    cmd.SetParam("CODELANGUEEXTERNE", connecteur.CodeLangueExterne);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        public static BusinessResult SauverConnecteurParamEnvoiArticles(Connecteur connecteur)
        {
            Requires.NotNull(connecteur, "connecteur");
            BusinessResult result = new BusinessResult();

            // There is one settings row per connector: the UPDATE matches on ConnecteurId, and the
            // INSERT runs only when that row is absent.
            var strSql = @"UPDATE GCGestCom.ParamEnvoiArticlesConnecteur
                                SET CategorieTarifaire = @CATEGORIETARIFAIRE,
                                    FiltreTravauxArticle = @CODEFILTREARTICLES,
                                    TypeSelectionEnvoiConnecteurId = @SELECTIONARTICLES,
                                    UniteVente = @UNITE, 
                                    DepotId = @DEPOTID
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.ParamEnvoiArticlesConnecteur(ConnecteurId, CategorieTarifaire, FiltreTravauxArticle, 
                                    TypeSelectionEnvoiConnecteurId, UniteVente, DepotId, DomaineId)
                                    VALUES(@ID, @CATEGORIETARIFAIRE, @CODEFILTREARTICLES, 
                                    @SELECTIONARTICLES, @UNITE, @DEPOTID, @DOMAINEID)
                                END ";
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("ID", connecteur.Id);
                    // ParamEnvoiArticles is dereferenced here without a check, so it must be set
                    // on the connector before the call.
                    cmd.SetParam("CATEGORIETARIFAIRE", connecteur.ParamEnvoiArticles.CategorieTarifaire);
                    cmd.SetParam("CODEFILTREARTICLES", connecteur.ParamEnvoiArticles.CodeFiltre);
                    // The selection mode is stored through the enum mapping, in the column the
                    // load queries read back as TypeSelectionArticleEnvoi.
                    cmd.SetParam("SELECTIONARTICLES", EnumHelper.GetDataValue(connecteur.ParamEnvoiArticles.SelectionArticles));
                    cmd.SetParam("UNITE", connecteur.ParamEnvoiArticles.Unite);
                    cmd.SetParam("DEPOTID", connecteur.ParamEnvoiArticles.DepotId);
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Update-or-insert of the client-sending settings for one connector.
        /// </summary>
        public static BusinessResult SauverConnecteurParamEnvoiClients(Connecteur connecteur)
        {
            Requires.NotNull(connecteur, "connecteur");
            BusinessResult result = new BusinessResult();

            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                // IdFiltre is stored as EtatFenetreId, which the load queries join to EtatFenetre
                // to obtain CodeFiltre.
                var strSql = @"UPDATE GCGestCom.ParamEnvoiClientsConnecteur
                                SET EtatFenetreId = @IDFILTRECLIENT,
                                    EnvoyerContacts = @ENVOYERCONTACT,
                                    TypeSelectionEnvoiConnecteurId = @SELECTIONCLIENT
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.ParamEnvoiClientsConnecteur(ConnecteurId, ET.EtatFenetreId, 
                                     EnvoyerContacts, TypeSelectionEnvoiConnecteurId, DomaineId)
                                    VALUES(@ID, @IDFILTRECLIENT, @ENVOYERCONTACT, @SELECTIONCLIENT,
                                   @DOMAINEID)
                                END ";

                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("ID", connecteur.Id);
                    // ParamEnvoiClients is dereferenced without a check and must be set before the
                    // call.
                    cmd.SetParam("IDFILTRECLIENT", connecteur.ParamEnvoiClients.IdFiltre);
                    cmd.SetParam("ENVOYERCONTACT", connecteur.ParamEnvoiClients.EnvoyerContacts);
                    // The client selection mode goes through the enum mapping and is read back as
                    // TypeSelectionClientEnvoi.
                    cmd.SetParam("SELECTIONCLIENT", EnumHelper.GetDataValue(connecteur.ParamEnvoiClients.SelectionClient));
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde de l'état synchronisation d'un connecteur
        /// </summary>
        /// <param name="connecteur">connecteur à sauvegarder</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverConnecteurEtatSynchro(Connecteur connecteur)
        {
            // Update-or-insert of the sync state for one connector. ChargerConnecteur reads this
            // state back through the EtatSynchroConnecteur join.
            Requires.NotNull(connecteur, "connecteur");
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                // This is the same UPDATE, then INSERT when @@ROWCOUNT is 0, written on one line.
                // It keeps one sync-state row per connector and domain.
                String strSql = @"UPDATE GCGestCom.EtatSynchroConnecteur SET TypeEtatSynchroConnecteurId = @TYPEETATSYNCHRO, DtDerniereReception = @DTDERNIERERECEPT, DtDernierEnvoi = @DTDERNIERENVOI, AttenteReception = @ATTENTERECEPT WHERE DomaineId = @DOMAINEID AND ConnecteurId = @ID IF @@ROWCOUNT = 0 BEGIN INSERT INTO GCGestCom.EtatSynchroConnecteur(DomaineId, ConnecteurId, TypeEtatSynchroConnecteurId, DtDerniereReception, DtDernierEnvoi, AttenteReception) VALUES(@DOMAINEID, @ID, @TYPEETATSYNCHRO, @DTDERNIERERECEPT, @DTDERNIERENVOI, @ATTENTERECEPT) END";

                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", connecteur.Id);
                    // EtatSynchro is dereferenced without a check and must be set on the
                    // connector.
                    cmd.SetParam("TYPEETATSYNCHRO", EnumHelper.GetDataValue(connecteur.EtatSynchro.TypeEtatSynchro));
                    // The two dates and the waiting flag are written as given, so this call
                    // overwrites earlier values with whatever the connector currently holds.
                    cmd.SetParam("DTDERNIERERECEPT", connecteur.EtatSynchro.DtDerniereReception);
                    cmd.SetParam("DTDERNIERENVOI", connecteur.EtatSynchro.DtDernierEnvoi);
                    cmd.SetParam("ATTENTERECEPT", connecteur.EtatSynchro.AttenteReception);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Adds one article property mapping for a connector. The method only inserts and looks up
        /// nothing first, so each call adds a new row.
        /// </summary>
        public static BusinessResult AjouterConnecteurCorrespondanceArticle(Guid connecteurId, CorrespondanceProprieteArticleConnecteur cor)
        {
            Requires.NotNull(cor, "cor");
            BusinessResult result = new BusinessResult();
            using (var session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
            {
                var strSql = @" INSERT INTO GCGestCom.CorrespondanceProprieteArticleConnecteur(ConnecteurId, EstSelectionnee, ProprieteArticleConnecteurId, ProprieteArticleExterneConnecteurId, DomaineId)
                                                   VALUES(@CONNECTEURID, @ESTSELECTIONEE, @PROPRIETEARTICLESCONNECTEURID, @PROPRIETEARTICLEEXTERNECONNECTEURID, @DOMAINEID)";

                using (var cmd = session.CreateSqlCommand(strSql))
                {
                    cmd.SetParam("CONNECTEURID", connecteurId);
                    cmd.SetParam("ESTSELECTIONEE", cor.EstSelectionnee);
                    cmd.SetParam("PROPRIETEARTICLESCONNECTEURID", EnumHelper.GetDataValue(cor.ProprieteArticleConnecteur));
                    // With no external property, the empty nullable is passed as it is; with a
                    // value, it is converted through the enum mapping like the internal property.
                    if (!cor.ProprieteArticleExterneConnecteur.HasValue)
                    {
                        cmd.SetParam("PROPRIETEARTICLEEXTERNECONNECTEURID", cor.ProprieteArticleExterneConnecteur);
                    }
                    else
                    {
                        cmd.SetParam("PROPRIETEARTICLEEXTERNECONNECTEURID", EnumHelper.GetDataValue(cor.ProprieteArticleExterneConnecteur));
                    }

                    // The domain id is stamped on the new row, which lets the loader find it by
                    // DomaineId and ConnecteurId.
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The result is returned after the session has been disposed, and it carries no value
            // beyond success or failure.
            return result;
        }

    }
}
