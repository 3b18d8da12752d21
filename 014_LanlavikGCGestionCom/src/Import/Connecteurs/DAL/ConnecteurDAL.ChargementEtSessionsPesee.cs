/*
 * Builds and runs the SQL that loads connectors and their optional settings, answers yes/no
 * questions about a connector's history, and stores, deletes and lists the equipment sessions kept
 * per connector. For list loading, a flags value (ConnecteurEtendueEnum) drives three steps that
 * must agree: the SELECT builder adds columns for each flag, the join builder adds the tables
 * those columns come from under matching aliases, and ConstruireConnecteurAvecEtendueDeChargement
 * reads back only the columns those same flags added. The ConstruireConnecteur helpers instead
 * fill one connector from a row in a fixed order, where later steps can overwrite earlier ones.
 * Each public method opens its own GCDataAccessSession tied to a BusinessResult, filters every
 * statement on the current domain from GCService.RenvoyerDomaine(), and calls Complete only while
 * that result still reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;


using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {
        #region Méthodes de chargement

        /// <summary>
        /// Construit le début de la requête SELECT pour charger une liste de connecteurs en fonction de l'étendue demandée
        /// </summary>
        /// <param name="etendue">Etendue des données à charger</param>
        /// <returns>Clause SELECT initiale de la requête de chargement d'une liste de connecteur pour l'étendue spécifiée</returns>
        private static StringBuilder ConstruireSelectConnecteurRequeteChargementListe(ConnecteurEtendueEnum etendue)
        {
            // The builder is returned, not a string, so the caller can keep appending the FROM
            // clause, joins and filters to the same text.
            StringBuilder clauseSelect = new StringBuilder();

            // The text stops after the column list with no FROM, so whatever FROM clause follows
            // must define the alias C that every column here and every join condition uses.
            clauseSelect.Append("SELECT C.Id, C.Code, C.ModeCommunicationConnecteurId, C.TypeConnecteurId, C.CheminExport, C.CheminImport, C.EstVisible, C.AdresseSiteWeb, C.Cle, C.TypeVersionPrestashopId, C.TypeMiseAJourConnecteurId, C.CodeLangueExterne");

            // Each flag block below adds columns from one alias (ESC, PEAC, PECC/ET, PRTC, PRDC),
            // and ConstruireJointuresConnecteurRequeteChargementListe must add the join for that
            // alias under the same flag, or the query refers to an unknown alias.
            if (etendue.HasFlag(ConnecteurEtendueEnum.EtatSynchro))
            {
                clauseSelect.Append(", ESC.TypeEtatSynchroConnecteurId, ESC.DtDerniereReception, ESC.DtDernierEnvoi, ESC.AttenteReception");
            }

            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiArticles))
            {
                // TypeSelectionEnvoiConnecteurId is aliased here because the clients block selects
                // the same column name from PECC; the reader looks up TypeSelectionArticleEnvoi
                // and TypeSelectionClientEnvoi by these aliases.
                clauseSelect.Append(", PEAC.TypeSelectionEnvoiConnecteurId as TypeSelectionArticleEnvoi, PEAC.CategorieTarifaire, PEAC.UniteVente, PEAC.FiltreTravauxArticle, PEAC.DepotId");
            }

            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiClients))
            {
                // CodeFiltreClient comes from the ET alias, which the join builder attaches
                // through PECC.EtatFenetreId only when this same flag is set.
                clauseSelect.Append(", PECC.TypeSelectionEnvoiConnecteurId as TypeSelectionClientEnvoi, PECC.EtatFenetreId, PECC.EnvoyerContacts, ET.Code as CodeFiltreClient");
            }
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionTiers))
            {
                clauseSelect.Append(", PRTC.FamilleClientId, PRTC.FamilleFournisseurId, PRTC.ReceptionnerTousClients");
            }

            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionDocuments))
            {
                // PRDC.DepotId is renamed DepotReceptionId so it does not clash with the
                // PEAC.DepotId column when both flags are set; the reader asks for each name
                // separately.
                clauseSelect.Append(", PRDC.SiteId, PRDC.EtatDocExterneIntegresId, PRDC.SocieteId, PRDC.DepotId as DepotReceptionId, PRDC.GenererReglement, PRDC.TypeDocument");
            }

            return clauseSelect;
        }

        /// <summary>
        /// Construit les jointures de la requête de chargement en fonction de l'étendue et du filtre
        /// </summary>
        /// <param name="etendue">Etendue des données à charger</param>
        /// <param name="filtre">Jointures de la requête de chargement en fonction de l'étendue et du filtre</param>
        /// <returns>Jointures de la requête de chargement en fonction de l'étendue et du filtre</returns>
        private static StringBuilder ConstruireJointuresConnecteurRequeteChargementListe(ConnecteurEtendueEnum etendue, ConnecteurFiltre filtre)
        {
            StringBuilder clauseJointures = new StringBuilder();
            // Starts as LEFT JOIN so a connector with no matching settings row is still returned,
            // with nulls in the joined columns.
            string typeJointure = " LEFT JOIN";

            // SI on demande un paramètre terminé alors on doit forcer la jointure
            if (filtre.ParamTermine) typeJointure = " INNER JOIN";

            // With ParamTermine, only the joins built from typeJointure (EtatSynchro,
            // ParamEnvoiArticles, ParamReceptionTiers) become INNER JOIN and drop connectors
            // lacking a row in those tables; for example, asking for EtatSynchro with ParamTermine
            // hides a connector that has no EtatSynchroConnecteur row.
            if (etendue.HasFlag(ConnecteurEtendueEnum.EtatSynchro))
            {
               // Each join matches on both DomaineId and ConnecteurId, so settings rows of another
               // domain sharing the same connector Id are never attached.
               clauseJointures.Append(typeJointure + " GCGestCom.EtatSynchroConnecteur ESC ON ESC.DomaineId = C.DomaineId AND ESC.ConnecteurId = C.Id");
            }

            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiArticles))
            {
                clauseJointures.Append(typeJointure + " GCGestCom.ParamEnvoiArticlesConnecteur PEAC ON PEAC.DomaineId = C.DomaineId AND PEAC.ConnecteurId = C.Id");
            }
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionTiers))
            {
                clauseJointures.Append(typeJointure + " GCGestCom.ParamReceptionTiersConnecteur PRTC ON PRTC.DomaineId = C.DomaineId AND PRTC.ConnecteurId = C.Id");
            }

            // The clients and documents joins are written as LEFT JOIN directly and do not follow
            // typeJointure, so ParamTermine does not filter on them.
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiClients))
            {
                clauseJointures.Append(" LEFT JOIN GCGestCom.ParamEnvoiClientsConnecteur PECC ON PECC.DomaineId = C.DomaineId AND PECC.ConnecteurId = C.Id");
                // This second join depends on the PECC alias from the line above and must stay
                // after it; a null EtatFenetreId leaves CodeFiltreClient null.
                clauseJointures.Append(" LEFT JOIN Commun.EtatFenetre ET ON ET.DomaineId = PECC.DomaineId AND ET.Id = PECC.EtatFenetreId");
            }

            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionDocuments))
            {
                clauseJointures.Append(" LEFT JOIN GCGestCom.ParamReceptionDocumentsConnecteur PRDC ON PRDC.DomaineId = C.DomaineId AND PRDC.ConnecteurId = C.Id");
            }

            return clauseJointures;
        }

        /// <summary>
        /// Construit un connecteur en fonction de l'étendue spécifiée à partir d'un DataAccessReader
        /// </summary>
        /// <param name="reader">Résultat de la requête</param>
        /// <param name="etendue">Etendue des données à charger (Doit impérativement être identique à celle utilisée pour sélectionner les colonnes)</param>
        /// <returns>Connecteur</returns>
        private static Connecteur ConstruireConnecteurAvecEtendueDeChargement(DataAccessReaderResult reader, ConnecteurEtendueEnum etendue)
        {
            // The etendue passed here has to be the same value given to the SELECT builder, since
            // each flag block below reads only the columns that flag added.
            Connecteur connecteur = new Connecteur();

            connecteur.Id = DataReaderHelper.GetValue<Guid>(reader, "Id");
            connecteur.Code = DataReaderHelper.GetStringValue(reader, "Code");
            // The stored id column is read as a string and turned into the enum by
            // EnumHelper.GetValueOfEnum; the same conversion is used for every *Id enum column in
            // this file.
            connecteur.ModeCommunication = EnumHelper.GetValueOfEnum<ModeCommunicationConnecteurEnum>
                (DataReaderHelper.GetStringValue(reader, "ModeCommunicationConnecteurId"));
            connecteur.TypeConnecteur = EnumHelper.GetValueOfEnum<TypeConnecteurEnum>
                (DataReaderHelper.GetStringValue(reader, "TypeConnecteurId"));
            connecteur.AdresseSiteWeb = DataReaderHelper.GetStringValue(reader, "AdresseSiteWeb");
            connecteur.CheminExport = DataReaderHelper.GetStringValue(reader, "CheminExport");
            connecteur.CheminImport = DataReaderHelper.GetStringValue(reader, "CheminImport");

            connecteur.Cle = DataReaderHelper.GetStringValue(reader, "Cle");
            connecteur.EstVisible = DataReaderHelper.GetValue<bool>(reader, "EstVisible");
            // The nullable enum type is used here, unlike ModeCommunication and TypeConnecteur, so
            // a connector with no version id can be represented.
            connecteur.TypeVersionPrestashop = EnumHelper.GetValueOfEnum<TypeVersionPrestashopEnum?>
                (DataReaderHelper.GetStringValue(reader, "TypeVersionPrestashopId"));

            connecteur.MAJConnecteur = EnumHelper.GetValueOfEnum<TypeMiseAJourConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeMiseAJourConnecteurId"));
            connecteur.CodeLangueExterne = connecteur.CodeLangueExterne = DataReaderHelper.GetStringValue(reader, "CodeLangueExterne");

            // Etats de synchronisation du connecteur
            if (etendue.HasFlag(ConnecteurEtendueEnum.EtatSynchro))
            {
                connecteur.EtatSynchro = new EtatSynchroConnecteur();

                connecteur.EtatSynchro.AttenteReception = DataReaderHelper.GetValue<bool>(reader, "AttenteReception");
                connecteur.EtatSynchro.DtDernierEnvoi = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtDernierEnvoi");
                connecteur.EtatSynchro.DtDerniereReception = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtDerniereReception");
                // With a LEFT JOIN and no EtatSynchroConnecteur row, these columns are null; the
                // dates use GetNullableValue while AttenteReception and the type go through
                // GetValue and the non-nullable enum.
                connecteur.EtatSynchro.TypeEtatSynchro = EnumHelper.GetValueOfEnum<TypeEtatSynchroConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeEtatSynchroConnecteurId"));
            }

            // Paramètres d'envoi des articles
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiArticles))
            {
                connecteur.ParamEnvoiArticles = new ParamEnvoiArticlesConnecteur();
                connecteur.ParamEnvoiArticles.SelectionArticles = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeSelectionArticleEnvoi"));
                connecteur.ParamEnvoiArticles.CodeFiltre = DataReaderHelper.GetStringValue(reader, "FiltreTravauxArticle");
                // This reads the PEAC.DepotId column; the document reception depot is read under
                // its DepotReceptionId alias further down.
                connecteur.ParamEnvoiArticles.DepotId = DataReaderHelper.GetNullableValue<Guid>(reader, "DepotId");
            }

            // Paramètres d'envoi des clients
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamEnvoiClients))
            {
                connecteur.ParamEnvoiClients = new ParamEnvoiClientsConnecteur();
                connecteur.ParamEnvoiClients.SelectionClient = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeSelectionClientEnvoi"));
                // The third argument gives the value used for EnvoyerContacts in place of the
                // column, e.g. when the LEFT JOIN found no ParamEnvoiClientsConnecteur row.
                connecteur.ParamEnvoiClients.EnvoyerContacts = DataReaderHelper.GetValue<bool>(reader, "EnvoyerContacts", false);
                connecteur.ParamEnvoiClients.CodeFiltre = DataReaderHelper.GetStringValue(reader, "CodeFiltreClient");
                connecteur.ParamEnvoiClients.IdFiltre = DataReaderHelper.GetNullableValue<Guid>(reader, "EtatFenetreId");
            }

            // Paramètres de réception des documents
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionDocuments))
            {
                // SocieteId decides whether the document reception settings exist at all: with the
                // LEFT JOIN and no PRDC row it is null.
                var societeId = DataReaderHelper.GetNullableValue<Guid>(reader, "SocieteId");

                // When SocieteId is null, ParamReceptionDocuments is left unset on the connector
                // rather than filled with defaults, so callers must expect it may be null even
                // when the flag was requested.
                if (societeId.HasValue) // Taguer "Présent" indique que les paramètres sont alors présent puisqu'ils sont obligatoires
                {
                    connecteur.ParamReceptionDocuments = new ParamReceptionDocumentsConnecteur();
                    connecteur.ParamReceptionDocuments.GenererReglement = DataReaderHelper.GetValue<bool>(reader, "GenererReglement", false);
                    connecteur.ParamReceptionDocuments.TypeDocumentGenere = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(DataReaderHelper.GetStringValue(reader, "TypeDocument"));

                    connecteur.ParamReceptionDocuments.EntrepriseAffecteeId = societeId.Value;
                    // SiteId and DepotReceptionId are read as non-nullable Guids, relying on the
                    // rule stated above that a present SocieteId means the other mandatory columns
                    // are present too.
                    connecteur.ParamReceptionDocuments.SiteAffecteId = DataReaderHelper.GetValue<Guid>(reader, "SiteId");
                    connecteur.ParamReceptionDocuments.DepotAffecteId = DataReaderHelper.GetValue<Guid>(reader, "DepotReceptionId");
                }
            }

            // Paramètres de réception des natures de tiers
            if (etendue.HasFlag(ConnecteurEtendueEnum.ParamReceptionTiers))
            {
                connecteur.ParamReceptionTiers = new ParamReceptionTiersConnecteur();
                connecteur.ParamReceptionTiers.ReceptionnerTousLesClients = DataReaderHelper.GetValue<bool>(reader, "ReceptionnerTousClients", false);
                // FamilleClientId is read as a plain Guid while FamilleFournisseurId may be null,
                // so only the supplier family is optional in this object.
                connecteur.ParamReceptionTiers.FamilleClientId = DataReaderHelper.GetValue<Guid>(reader, "FamilleClientId");
                connecteur.ParamReceptionTiers.FamilleFournisseurId = DataReaderHelper.GetNullableValue<Guid>(reader, "FamilleFournisseurId");
            }

            return connecteur;
        }

        #endregion

        #region Méthodes accessoires connecteurs

        /// <summary>
        /// Renvoi TRUE si une erreur non traitée persiste ou FALSE si aucune erreur trouvée
        /// </summary>
        /// <param name="connecteurId">Id du connecteur impliqué</param>
        /// <returns>Erreurs non traitées</returns>
        public static BusinessResult<bool> ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(Guid connecteurId)
        {
            // Value starts at false so a query that returns no row leaves the answer false.
            BusinessResult<bool> savedResult = new BusinessResult<bool>();
            savedResult.Value = false;

            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                // Only rows whose type equals the untreated error type count, so treated errors in
                // the same history table do not make the result true.
                string queryText = @"SELECT TypeErreurSynchroConnecteurId
                                FROM GCGestCom.HistoriqueErreurConnecteur
                                WHERE DomaineId = @DOMAINEID 
                                AND ConnecteurId = @CODECONNECTEUR
                                AND TypeErreurSynchroConnecteurId =@ERREURNONTRAITEE";

                using (DataAccessCommand dataAccessCommand = dataSession.CreateSqlCommand(queryText))
                {
                    // The parameter name says code but the connector Guid is bound to it; the SQL
                    // compares it to ConnecteurId.
                    dataAccessCommand.SetParam("CODECONNECTEUR", connecteurId);
                    // The enum is turned into its stored id with GetResourceId so it can be
                    // compared to the TypeErreurSynchroConnecteurId column.
                    dataAccessCommand.SetParam("ERREURNONTRAITEE", TypeErreurSynchroConnecteurEnum.NonTraitee.GetResourceId());
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        //Contrôle l'existence d'une erreur non traitée
                        if (dataReader.Read())
                        {
                            savedResult.Value = true;
                        }
                    }
                }

                // Complete is reached only while savedResult still reports success, so a failure
                // recorded on the result leaves the session uncompleted.
                if (savedResult.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return savedResult;
        }

        /// <summary>
        /// Renvoi TRUE s'il existe au moins un historique de réception de document pour le connecteur ou FALSE si aucun historique pour ce connecteur
        /// </summary>
        /// <param name="connecteurId">Id du connecteur impliqué</param>
        public static BusinessResult<bool> ExisterHistoriqueReceptionConnecteur(Guid connecteurId)
        {
            BusinessResult<bool> savedResult = new BusinessResult<bool>();
            savedResult.Value = false;

            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                // The query uses @DOMAINEID and @CONNECTEURID, which RenseignerParamConnecteurBase
                // is called on the next command to supply.
                string queryText = @"SELECT ConnecteurId
                                FROM GCGestCom.HistoriqueReceptionConnecteur
                                WHERE DomaineId = @DOMAINEID 
                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand dataAccessCommand = dataSession.CreateSqlCommand(queryText))
                {
                    RenseignerParamConnecteurBase(dataAccessCommand, connecteurId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        //Contrôle l'existence d'un historique de réception
                        if (dataReader.Read())
                        {
                            savedResult.Value = true;
                        }
                    }
                }

                if (savedResult.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return savedResult;
        }

        /// <summary>
        /// Renvoi TRUE s'il existe au moins une historique de réception erreur connecteur pour le connecteur ou FALSE si aucun historique pour ce connecteur
        /// </summary>
        /// <param name="connecteurId">Id du connecteur impliqué</param>
        public static BusinessResult<bool> ExisterHistoriqueErreurConnecteur(Guid connecteurId)
        {
            BusinessResult<bool> savedResult = new BusinessResult<bool>();
            savedResult.Value = false;

            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                // Unlike ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur, this query does
                // not filter on error type, so a treated error also makes the result true.
                string queryText = @"SELECT ConnecteurId
                                FROM GCGestCom.HistoriqueErreurConnecteur
                                WHERE DomaineId = @DOMAINEID 
                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand dataAccessCommand = dataSession.CreateSqlCommand(queryText))
                {
                    RenseignerParamConnecteurBase(dataAccessCommand, connecteurId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        //Contrôle l'existence d'un historique d'erreur
                        if (dataReader.Read())
                        {
                            savedResult.Value = true;
                        }
                    }
                }

                if (savedResult.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return savedResult;
        }

        #endregion

        #region Gestion des sessions de pesée non intégrées

        /// <summary>
        /// Ajoute une session de pesée non intégrées
        /// </summary>
        /// <param name="equipmentSession">Session à ajouter</param>
        /// <returns>Une BusinessResult</returns>
        public static BusinessResult AjouterEquipmentSessionNonIntegre(EquipmentSessionNonIntegreConnecteurKarnott equipmentSession)
        {
            // The argument is checked before the session is opened, so a null session object never
            // reaches the database.
            Requires.NotNull(equipmentSession, "equipmentSession"); // S'assurer que l'objet ne nul
            BusinessResult savedResult = new BusinessResult(); // Résultat de l'opération

            // The domain comes from GCService.RenvoyerDomaine and not from the object, so the row
            // is always stored under the current domain.
            string queryAddText = @" INSERT INTO GCGestCom.EquipmentSessionNonIntegreConnecteurKarnott (DomaineId,ConnecteurId,EquipmentId,FromDate,ToDate) VALUES (@DOMAINEID,@ConnecteurId,@EquipmentId,@FromDate,@ToDate)";

            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(queryAddText))
                {
                    // Parameter names must match the @ placeholders of the INSERT; there is no
                    // check for an existing row with the same connector, equipment and dates
                    // before inserting.
                    dataCommand.SetParam("ConnecteurId", equipmentSession.ConnecteurId); // Id du connecteur
                    dataCommand.SetParam("EquipmentId", equipmentSession.EquipmentId); // EquipmentId
                    dataCommand.SetParam("FromDate", equipmentSession.FromDate); // Date début
                    dataCommand.SetParam("ToDate", equipmentSession.ToDate); // Date Fin
                    dataCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine()); // Domaine
                    dataCommand.ExecuteNonQuery();
                }

                // The insert is only made lasting through Complete when savedResult still shows
                // success after ExecuteNonQuery.
                if (savedResult.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return savedResult;
        }

        /// <summary>
        /// Supprime les sessions de pesées associées au connecteur
        /// </summary>
        /// <param name="connecteurId">Id du connecteur</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult SupprimerEquipmentSessionNonIntegreParConnecteurId(Guid connecteurId)
        {
            BusinessResult savedResult = new BusinessResult(); // Résultat de l'opération

            // Removes every session of the connector in the current domain in one statement; a
            // connector with no session deletes zero rows and still succeeds.
            string queryRemoveText = @" DELETE GCGestCom.EquipmentSessionNonIntegreConnecteurKarnott WHERE DomaineId = @DOMAINEID AND connecteurId = @ConnecteurId";

            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(queryRemoveText))
                {
                    dataCommand.SetParam("ConnecteurId", connecteurId); // Id du connecteur
                    dataCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine()); // Domaine
                    // The number of deleted rows returned by ExecuteNonQuery is not kept, so
                    // callers cannot tell zero deletions from many.
                    dataCommand.ExecuteNonQuery();
                }

                if (savedResult.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return savedResult;
        }

        /// <summary>
        /// Returns every stored equipment session for the connector in the current domain, in the
        /// order the database returns them since the query has no ORDER BY.
        /// </summary>
        public static BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> ChargerListeEquipmentSessionNonIntegreParConnecteur(Guid connecteurId)
        {
            // Résultat de l'opération
            BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> savedResult = new BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>>();

            // Requête de sélection
            string querySelectText = @" SELECT esnick.EquipmentId,esnick.FromDate,esnick.ToDate FROM GCGestCom.EquipmentSessionNonIntegreConnecteurKarnott esnick WHERE esnick.DomaineId = @DOMAINEID AND esnick.ConnecteurId = @CONNECTEURID ";

            // Créer la liste
            List<EquipmentSessionNonIntegreConnecteurKarnott> equipmentSessions = new List<EquipmentSessionNonIntegreConnecteurKarnott>();

            // The list is built outside the session and assigned to the result only on success, so
            // a failed read leaves Value unset instead of a partial list.
            using (GCDataAccessSession dataSession = new GCDataAccessSession(savedResult, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(querySelectText))
                {
                    dataCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine()); // Domaine
                    dataCommand.SetParam("CONNECTEURID", connecteurId); // Id du connecteur

                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // ConnecteurId is copied from the argument rather than selected, which
                            // is exact because the WHERE clause matches that same id; EquipmentId
                            // is read as an int and both dates as non-nullable DateTime.
                            EquipmentSessionNonIntegreConnecteurKarnott equipmentSession = new EquipmentSessionNonIntegreConnecteurKarnott
                            {
                                ConnecteurId = connecteurId,
                                EquipmentId = DataReaderHelper.GetValue<int>(dataReader, "EquipmentId"),
                                FromDate = DataReaderHelper.GetValue<DateTime>(dataReader, "FromDate"),
                                ToDate = DataReaderHelper.GetValue<DateTime>(dataReader, "ToDate"),
                            };

                            equipmentSessions.Add(equipmentSession);
                        }
                    }
                }

                // With no matching row the loop does not run and a successful result still carries
                // an empty list, not null.
                if (savedResult.IsSuccess)
                {
                    savedResult.Value = equipmentSessions;
                    dataSession.Complete();
                }
            }

            return savedResult;
        }


        #endregion

        #region Chargement de liste

        /// <summary>
        /// Construit un connecteur en vue d'un chargement de liste
        /// </summary>
        /// <param name="reader">Résultat de la requête</param>
        /// <returns>Connecteur chargé</returns>
        private static ConnecteurListe ConstruireConnecteurListe(DataAccessReaderResult reader)
        {
            // Builds a lighter list object straight from the row; the nullable enum types let
            // SelectionArticles and SelectionClient stay null when the row has no value for them.
            return new ConnecteurListe
            {
                Id = DataReaderHelper.GetValue<Guid>(reader, "Id"),
                Code = DataReaderHelper.GetStringValue(reader, "Code"),
                ModeCommunication = EnumHelper.GetValueOfEnum<ModeCommunicationConnecteurEnum>
                    (DataReaderHelper.GetStringValue(reader, "ModeCommunicationConnecteurId")),
                TypeConnecteur = EnumHelper.GetValueOfEnum<TypeConnecteurEnum>
                    (DataReaderHelper.GetStringValue(reader, "TypeConnecteurId")),
                SelectionArticles = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum?>
                    (DataReaderHelper.GetStringValue(reader, "TypeSelectionArticleEnvoi")),
                CodeFiltreArticle = DataReaderHelper.GetStringValue(reader, "FiltreTravauxArticle"),
                SelectionClient = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum?>
                    (DataReaderHelper.GetStringValue(reader, "TypeSelectionClientEnvoi")),
                EnvoyerContacts = DataReaderHelper.GetValue<bool>(reader, "EnvoyerContacts", false),
                CodeFiltreClient = DataReaderHelper.GetStringValue(reader, "CodeFiltre"),
                GenererReglement = DataReaderHelper.GetValue<bool>(reader, "GenererReglement", false),
                TypeDocumentGenere = EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(DataReaderHelper.GetStringValue(reader, "TypeDocument")),
                ReceptionnerTousLesClients = DataReaderHelper.GetValue<bool>(reader, "ReceptionnerTousClients", false)
            };
        }

        #endregion

        /// <summary>
        /// Fills one connector from a single row in a fixed order; later steps may overwrite fields
        /// set by earlier ones, so the order matters.
        /// </summary>
        private static void ConstruireConnecteur(DataAccessReaderResult reader, Connecteur connecteur)
        {
            ConstruireConnecteurBase(reader, connecteur);
            ConstruireEtatSynchroConnecteur(reader, connecteur);
            // Runs after ConstruireConnecteurBase and replaces the MAJConnecteur value it set,
            // applying the default when the column holds no value.
            ConstruireMiseAjourConnecteur(reader, connecteur);
            ConstruireParamEnvoiArticles(reader, connecteur);
            ConstruireParamEnvoiClients(reader, connecteur);
            ConstruireParamReceptionDocuments(reader, connecteur);
            ConstruireParamReceptionTiers(reader, connecteur);
        }

        private static void ConstruireConnecteurBase(DataAccessReaderResult reader, Connecteur connecteur)
        {
            connecteur.Id = DataReaderHelper.GetValue<Guid>(reader, "Id");
            connecteur.Code = DataReaderHelper.GetStringValue(reader, "Code");
            // Id, Code, visibility, mode, update type and connector type are read whatever the
            // mode; the remaining columns depend on the mode below.
            connecteur.EstVisible = DataReaderHelper.GetValue<bool>(reader, "EstVisible");
            connecteur.ModeCommunication = EnumHelper.GetValueOfEnum<ModeCommunicationConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "ModeCommunicationConnecteurId"));
            connecteur.MAJConnecteur = EnumHelper.GetValueOfEnum<TypeMiseAJourConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeMiseAJourConnecteurId"));
            connecteur.TypeConnecteur = EnumHelper.GetValueOfEnum<TypeConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeConnecteurId"));

            // Valeurs complémentaires dépendantes de certains type de mode de communication
            if (connecteur.ModeCommunication == ModeCommunicationConnecteurEnum.WebService)
            {
                connecteur.AdresseSiteWeb = DataReaderHelper.GetStringValue(reader, "AdresseSiteWeb");
                connecteur.Cle = DataReaderHelper.GetStringValue(reader, "Cle");

                // Version and external language are read only when the connector is WebService and
                // of the type tested here; other connectors keep their default values for these
                // two fields.
                if (connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                {
                    connecteur.TypeVersionPrestashop =
                        EnumHelper.GetValueOfEnum<TypeVersionPrestashopEnum?>(DataReaderHelper.GetStringValue(reader, "TypeVersionPrestashopId"));
                    connecteur.CodeLangueExterne = DataReaderHelper.GetStringValue(reader, "CodeLangueExterne");
                }
            }
            else
            {
                connecteur.CheminExport = DataReaderHelper.GetStringValue(reader, "CheminExport");
                connecteur.CheminImport = DataReaderHelper.GetStringValue(reader, "CheminImport");
            }
        }

        /// <summary>
        /// Always creates EtatSynchro, so this path needs the row to carry the synchronisation
        /// columns, unlike the flag-driven builder which may leave it unset.
        /// </summary>
        private static void ConstruireEtatSynchroConnecteur(DataAccessReaderResult reader, Connecteur connecteur)
        {
            connecteur.EtatSynchro = new EtatSynchroConnecteur
            {
                AttenteReception = DataReaderHelper.GetValue<bool>(reader, "AttenteReception"),
                DtDernierEnvoi = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtDernierEnvoi"),
                DtDerniereReception = DataReaderHelper.GetNullableValue<DateTime>(reader, "DtDerniereReception"),
                TypeEtatSynchro = EnumHelper.GetValueOfEnum<TypeEtatSynchroConnecteurEnum>(DataReaderHelper.GetStringValue(reader, "TypeEtatSynchroConnecteurId"))
            };
        }

        private static void ConstruireMiseAjourConnecteur(DataAccessReaderResult reader, Connecteur connecteur)
        {
            // Parsed as a nullable enum so that an empty column gives null instead of a value.
            var miseAjourConnecteur = EnumHelper.GetValueOfEnum<TypeMiseAJourConnecteurEnum?>(DataReaderHelper.GetStringValue(reader, "TypeMiseAJourConnecteurId"));

            if (miseAjourConnecteur == null)
            {
                // Example: a row whose TypeMiseAJourConnecteurId is null ends with
                // EnsembleConnecteurs, whatever ConstruireConnecteurBase set before.
                connecteur.MAJConnecteur = TypeMiseAJourConnecteurEnum.EnsembleConnecteurs;
            }
            else
            {
                connecteur.MAJConnecteur = miseAjourConnecteur.Value;
            }
        }

        private static void ConstruireParamEnvoiArticles(DataAccessReaderResult reader, Connecteur connecteur)
        {
            // The settings object is always created, so callers of this path never see a null
            // ParamEnvoiArticles.
            connecteur.ParamEnvoiArticles = new ParamEnvoiArticlesConnecteur();

            var selectionArticleEnvoi = EnumHelper.GetValueOfEnum<TypeSelectionEnvoiConnecteurEnum?>(DataReaderHelper.GetStringValue(reader, "TypeSelectionArticleEnvoi"));

            // With no selection type, the connector falls back to selection by filter and the
            // code, price category, unit and depot are not read, keeping their default values.
            if (selectionArticleEnvoi == null)
            {
                connecteur.ParamEnvoiArticles.SelectionArticles = TypeSelectionEnvoiConnecteurEnum.Filtre;
            }
            else
            {
                connecteur.ParamEnvoiArticles.SelectionArticles = selectionArticleEnvoi.Value;
                // These columns are read only once a selection type exists; UniteVente goes into
                // the Unite property and DepotId may be null.
                connecteur.ParamEnvoiArticles.CodeFiltre = DataReaderHelper.GetStringValue(reader, "FiltreTravauxArticle");
                connecteur.ParamEnvoiArticles.CategorieTarifaire = DataReaderHelper.GetStringValue(reader, "CategorieTarifaire");
                connecteur.ParamEnvoiArticles.Unite = DataReaderHelper.GetStringValue(reader, "UniteVente");
                connecteur.ParamEnvoiArticles.DepotId = DataReaderHelper.GetNullableValue<Guid>(reader, "DepotId");
            }
        }
    }
}
