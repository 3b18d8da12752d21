/*
 * Data access for connector configuration: it saves per-connector reception settings, tiers code
 * mappings and global connector dates, clears or removes rows that point to a connector or to an
 * external document state, and loads tiers mappings. Each public method follows the same shape. It
 * creates a fresh BusinessResult and a GCDataAccessSession built on it, runs one SQL command whose
 * rows are always limited to the domain returned by GCService.RenvoyerDomaine(), calls
 * session.Complete() only when the result reports success, and returns that result. Methods share
 * no state beyond that domain value. Several deletes route their parameters through the private
 * helper RenseignerParamConnecteurBase.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Documents;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
    public static partial class ConnecteurDAL
    {
        #region '==================== sauvegarde ========================='


        /// <summary>
        /// Sauvegarder la correspondance tiers
        /// </summary>
        /// <param name="connecteurId">guid</param>
        /// <param name="correspondanceTiers">CorrespondanceTiersConnecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverConnecteurCorrespondanceTiers(Guid connecteurId, CorrespondanceTiersConnecteur correspondanceTiers)
        {
            // The null check runs before any session is opened, so a missing correspondence fails
            // without touching the database; connecteurId itself is not checked.
            Requires.NotNull(correspondanceTiers, "correspondanceTiers");
            // br is handed to the session below, and its IsSuccess flag is what later decides
            // whether the session is completed.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                // A single batch acts as an upsert keyed on (DomaineId, ConnecteurId, TiersId).
                // For example, if a row for that connector and tiers already exists, UPDATE
                // changes its CodeExterne, @@ROWCOUNT is 1 and the INSERT is skipped. If none
                // exists, UPDATE touches 0 rows and the INSERT creates it. Because there is no
                // BEGIN/END, only the INSERT statement is governed by the IF.
                string sUpdateCommand = @"UPDATE GCGestCom.CorrespondanceTiersConnecteur
                                             SET CodeExterne = @CODEEXTERNE
                                             WHERE DomaineId = @DOMAINEID AND ConnecteurId = @CONNECTEURID AND TiersId = @TIERSID
                                             IF @@ROWCOUNT = 0
                                             INSERT INTO GCGestCom.CorrespondanceTiersConnecteur(DomaineId,ConnecteurId,TiersId,CodeExterne)
                                             VALUES(@DOMAINEID,@CONNECTEURID,@TIERSID,@CODEEXTERNE)";

                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {
                    // The domain is part of the row key in both branches, so the same connector
                    // and tiers pair can carry distinct codes in different domains.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CONNECTEURID", connecteurId);
                    command.SetParam("TIERSID", correspondanceTiers.TiersId);
                    command.SetParam("CODEEXTERNE", correspondanceTiers.CodeExterne);
                    command.ExecuteNonQuery();
                }


                // session.Complete() is reached only on success. Otherwise the using block
                // disposes the session without it, and the caller reads the failure from the
                // returned br.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Sauvegarder les params de reception des tiers du connecteur
        /// </summary>
        /// <param name="connecteur">Connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverConnecteurParamReceptionTiers(Connecteur connecteur)
        {
            // Only the connector reference is checked. ParamReceptionTiers is dereferenced below
            // without a check, so it must be set by the caller.
            Requires.NotNull(connecteur, "connecteur");
            BusinessResult br = new BusinessResult();

            // The upsert is keyed on (DomaineId, ConnecteurId): at most one reception-tiers row is
            // updated per connector, and one is inserted when the UPDATE matched nothing.
            string sUpdateCommand = @"UPDATE GCGestCom.ParamReceptionTiersConnecteur
                                SET FamilleClientId = @FamilleClientId,
                                    FamilleFournisseurId = @FamilleFournisseurId,
                                    ReceptionnerTousClients = @RECEPTIONNERTOUSLESCLIENTS
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.ParamReceptionTiersConnecteur(ConnecteurId, FamilleClientId, FamilleFournisseurId, ReceptionnerTousClients, DomaineId)
                                    VALUES(@ID, @FamilleClientId, @FamilleFournisseurId, @RECEPTIONNERTOUSLESCLIENTS, @DOMAINEID)
                                END ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {

                    command.SetParam("ID", connecteur.Id);
                    // The family ids are passed through exactly as they stand on the parameter
                    // object, with no conversion.
                    command.SetParam("FamilleClientId", connecteur.ParamReceptionTiers.FamilleClientId);
                    command.SetParam("FamilleFournisseurId", connecteur.ParamReceptionTiers.FamilleFournisseurId);

                    // "Receive all clients" is only honoured for Import connectors. Any other
                    // TypeConnecteur value stores false whatever the object holds, so toggling the
                    // flag on a non-import connector has no effect on the saved row.
                    if (connecteur.TypeConnecteur == TypeConnecteurEnum.Import)
                    {
                        command.SetParam("RECEPTIONNERTOUSLESCLIENTS", connecteur.ParamReceptionTiers.ReceptionnerTousLesClients);
                    }
                    else
                    {
                        command.SetParam("RECEPTIONNERTOUSLESCLIENTS", false);
                    }

                    // Every parameter the batch uses must be set before ExecuteNonQuery, including
                    // @DOMAINEID, which appears in both the WHERE clause and the INSERT values.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Sauvegarder les params de reception des documentss du connecteur
        /// </summary>
        /// <param name="connecteur">Connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverConnecteurParamReceptionDocuments(Connecteur connecteur)
        {
            // Only the connector is null-checked. ParamReceptionDocuments is read for every
            // parameter below and must be populated.
            Requires.NotNull(connecteur, "connecteur");
            BusinessResult br = new BusinessResult();

            // The same UPDATE-then-INSERT-if-nothing-updated pattern as the tiers settings, keyed
            // on (DomaineId, ConnecteurId). Here the object's EntrepriseAffecteeId, EtatAffecte,
            // SiteAffecteId and DepotAffecteId land in the columns SocieteId,
            // EtatDocExterneIntegresId, SiteId and DepotId.
            string sUpdateCommand = @"UPDATE GCGestCom.ParamReceptionDocumentsConnecteur
                                SET SocieteId = @ENTREPRISEAFFECTEID,
                                    EtatDocExterneIntegresId = @ETATAFFECTE,
                                    GenererReglement = @GENEREREGLEMENT,
                                    SiteId = @SITEAFFECTEID,
                                    TypeDocument = @TYPEDOCUMENTGENERE,
                                    TransporteurId = @TRANSPORTEURID, 
                                    DepotId = @DEPOTID
                                WHERE DomaineId = @DOMAINEID
                                    AND ConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.ParamReceptionDocumentsConnecteur(ConnecteurId, SocieteId, 
                                    EtatDocExterneIntegresId,
                                    GenererReglement, SiteId, TypeDocument, TransporteurId, DepotId, DomaineId)
                                    VALUES(@ID, @ENTREPRISEAFFECTEID, @ETATAFFECTE, @GENEREREGLEMENT, @SITEAFFECTEID, @TYPEDOCUMENTGENERE, @TRANSPORTEURID, @DEPOTID,
                                   @DOMAINEID)
                                END ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {
                    command.SetParam("ID", connecteur.Id);
                    command.SetParam("ENTREPRISEAFFECTEID", connecteur.ParamReceptionDocuments.EntrepriseAffecteeId);
                    command.SetParam("ETATAFFECTE", connecteur.ParamReceptionDocuments.EtatAffecte);
                    command.SetParam("GENEREREGLEMENT", connecteur.ParamReceptionDocuments.GenererReglement);
                    command.SetParam("SITEAFFECTEID", connecteur.ParamReceptionDocuments.SiteAffecteId);
                    // The document type is not written as the enum itself. EnumHelper.GetDataValue
                    // turns it into the value stored in TypeDocument, so reading code must map it
                    // back the same way.
                    command.SetParam("TYPEDOCUMENTGENERE", EnumHelper.GetDataValue(connecteur.ParamReceptionDocuments.TypeDocumentGenere));
                    command.SetParam("TRANSPORTEURID", connecteur.ParamReceptionDocuments.TransporteurId);
                    command.SetParam("DEPOTID", connecteur.ParamReceptionDocuments.DepotAffecteId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // One call runs both branches of the batch; at most one of UPDATE or INSERT
                    // changes data for a given connector.
                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Supprimer l'etat de documents externe dans les paramètres de réception de documents
        /// </summary>
        /// <param name="etatDocId">Guid</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerEtatDocDansConnecteurParamReceptionDocuments(Guid etatDocId)
        {
            // No argument check is needed here because a Guid cannot be null; any value is sent as
            // is.
            BusinessResult br = new BusinessResult();

            // The state is detached rather than deleted. Every reception-document setting in the
            // current domain that points to this external document state gets its
            // EtatDocExterneIntegresId set to NULL, whatever the connector. Zero matching rows is
            // not an error.
            string sUpdateCommand = @"UPDATE GCGestCom.ParamReceptionDocumentsConnecteur
                                SET EtatDocExterneIntegresId = NULL
                                WHERE DomaineId = @DOMAINEID
                                    AND EtatDocExterneIntegresId = @ID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {
                    // @ID here is the external document state id, not a connector id, despite
                    // sharing the parameter name used by the save methods.
                    command.SetParam("ID", etatDocId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Supprimer l'etat de documents externe dans les historique de réception
        /// </summary>
        /// <param name="etatDocId">Guid</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerEtatDocDansHistoriqueReceptionConnecteur(Guid etatDocId)
        {
            // Works like the settings clean-up above, but on the reception history table.
            BusinessResult br = new BusinessResult();

            // History rows are kept. Only their link to the external document state is set to
            // NULL, for all connectors in the domain, so past receptions stay listed without the
            // state.
            string sUpdateCommand = @"UPDATE GCGestCom.HistoriqueReceptionConnecteur
                                SET EtatDocumentExterneConnecteurId = NULL
                                WHERE DomaineId = @DOMAINEID
                                    AND EtatDocumentExterneConnecteurId = @ID";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {
                    command.SetParam("ID", etatDocId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Ajouter un connecteur a EtatDocExtAIntegrer
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <param name="doc">Guid de l'état de document externe</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult AjouterConnecteurEtatDocAIntegrer(Guid connecteurId, Guid doc)
        {
            // A plain insert of the (connector, external state) link with no existence check.
            // Calling this twice with the same pair sends two INSERTs, and what happens then
            // depends on the table's constraints.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                // The SQL text is built inside the session block here, unlike the update methods;
                // the order does not matter, since it is only used once the command is created.
                string sInsertCommand = @" INSERT INTO GCGestCom.ParamReceptionDocConnecteurEtatDocExtAIntegrer(ConnecteurId, EtatDocumentExterneConnecteurId, DomaineId)
                                                   VALUES(@CONNECTEURID, @EtatDocumentExterneConnecteurId, @DOMAINEID)";

                using (DataAccessCommand command = session.CreateSqlCommand(sInsertCommand))
                {
                    command.SetParam("CONNECTEURID", connecteurId);
                    command.SetParam("EtatDocumentExterneConnecteurId", doc);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }


        /// <summary>
        /// Sauvegarder le TypeMiseAJourConnecteur du connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <param name="typeMiseAJourConnecteur">TypeMiseAJourConnecteurEnum</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverTypeMiseAjourConnecteur(Guid connecteurId, TypeMiseAJourConnecteurEnum typeMiseAJourConnecteur)
        {
            // Only connecteurId and the enum are needed; no null check applies to value types.
            BusinessResult br = new BusinessResult();

            // Pure UPDATE with no insert branch. If no connector with this Id exists in the
            // current domain, nothing is written and the method still reports whatever br holds.
            string sUpdateCommand = @"UPDATE GCGestCom.Connecteur
                                SET TypeMiseAJourConnecteurId = @TypeMiseAJourConnecteurId
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @ID  ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {
                    command.SetParam("ID", connecteurId);
                    // The enum is converted with EnumHelper.GetDataValue before being stored, so
                    // TypeMiseAJourConnecteurId holds that converted value.
                    command.SetParam("TypeMiseAJourConnecteurId", EnumHelper.GetDataValue(typeMiseAJourConnecteur));
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Sauver les param pour la gestion des connecteurs
        /// </summary>
        /// <param name="paramConnecteur">objet ParamConnecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverParamConnecteur(ParamConnecteur paramConnecteur)
        {
            // Fails before opening a session when no parameter object is given.
            Requires.NotNull(paramConnecteur, "paramConnecteur");
            BusinessResult br = new BusinessResult();

            // Connector-wide settings form a single row per domain. The upsert is keyed on
            // DomaineId alone, so each call overwrites both dates of the domain's row, or inserts
            // it the first time.
            string sUpdateCommand = @"UPDATE GCGestCom.ParamConnecteur SET DtDemarrage = @DTDEMARRAGE, DtActualisation = @DTACTUALISATION WHERE DomaineId = @DOMAINEID IF @@ROWCOUNT=0 BEGIN INSERT INTO GCGestCom.ParamConnecteur ( DomaineId, DtDemarrage, DtActualisation) VALUES ( @DOMAINEID, @DTDEMARRAGE, @DTACTUALISATION) END";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sUpdateCommand))
                {

                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Both dates are always written together; one cannot be updated without
                    // resending the other.
                    command.SetParam("DTDEMARRAGE", paramConnecteur.DtDemarrage);
                    command.SetParam("DTACTUALISATION", paramConnecteur.DtActualisation);

                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        #endregion


        #region '==================== suppression ========================='


        /// <summary>
        /// Deletes the connector row itself, matched by domain and Id. Rows in the other
        /// per-connector tables are handled by the separate delete methods below, which this method
        /// does not call.
        /// </summary>
        public static BusinessResult SupprimerConnecteurBase(Guid connecteurId)
        {
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                FROM GCGestCom.Connecteur
                                WHERE DomaineId = @DOMAINEID
                                AND Id = @CONNECTEURID";

                // The command is created first so it can be handed to GCDataAccessSessionDelete
                // together with the schema, table name and connector id before its parameters are
                // set and it runs.
                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // The delete runs inside the GCDataAccessSessionDelete scope, which is
                    // disposed right after ExecuteNonQuery and before the success check.
                    using (GCDataAccessSessionDelete sessionD = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Connecteur, connecteurId))
                    {
                        // The shared helper supplies @DOMAINEID and @CONNECTEURID, the two
                        // parameters this DELETE text uses.
                        RenseignerParamConnecteurBase(command, connecteurId);
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                // br is returned from inside the using block; the session is disposed on the way
                // out, after Complete has or has not been called.
                return br;
            }
        }


        /// <summary>
        /// Me renseigne les params par défaults pour tous les connecteurs
        /// </summary>
        /// <param name="command">command sql (en SQL)</param>
        /// <param name="connecteurId">Id du connecteur (uniquement lors de la suppression pour le nom de paramètre)</param>
        private static void RenseignerParamConnecteurBase(DataAccessCommand command, Guid? connecteurId)
        {
            // The domain parameter name comes from ParametresSQLCommun rather than a literal.
            // Every DELETE that uses this helper writes @DOMAINEID, so that shared name is what
            // those texts rely on.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

            // Every caller passes a plain Guid, which converts to a Guid? with a value, so
            // @CONNECTEURID is always set for them. A null would leave it unset, and any SQL that
            // references it would then fail.
            if (connecteurId.HasValue)
            {
                command.SetParam("CONNECTEURID", connecteurId);
            }
        }


        /// <summary>
        /// Supprimer la correspondance tiers d'un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <param name="listeTiersId">List de Guid des tiers</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerCorrespondanceTiers(Guid? connecteurId, List<Guid> listeTiersId)
        {
            // The list must be non-null, and its count picks the SQL shape below.
            Requires.NotNull(listeTiersId, "listeTiersId");
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {
                // One id uses a scalar parameter. Any other count, including zero, goes through
                // the table-valued @TIERSIDS join.
                bool isOneTiers = listeTiersId.Count == 1;

                // The text is assembled from optional pieces, and concatenating a null string adds
                // nothing in C#. Example: one tiers and a connector give "DELETE ctc FROM ... ctc
                // WHERE DomaineId = @DOMAINEID AND ctc.TiersId = @TIERSID AND ConnecteurId =
                // @CONNECTEURID". Three tiers and no connector give the INNER JOIN on @TIERSIDS
                // (matching both domain and tiers id) followed by only the domain filter, which
                // removes those tiers' mappings for every connector in the domain.
                string sDeleteCommand = @"DELETE ctc FROM GCGestCom.CorrespondanceTiersConnecteur ctc"
                                            + (!isOneTiers ? " INNER JOIN @TIERSIDS TIERSIDS ON TIERSIDS.DomainId = ctc.DomaineId AND TIERSIDS.Value = ctc.TiersId" : null)
                                            + " WHERE DomaineId = @DOMAINEID" + (isOneTiers ? " AND ctc.TiersId = @TIERSID" : null) + (connecteurId.HasValue ? " AND ConnecteurId = @CONNECTEURID" : null);

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {

                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Parameters are added only when the matching fragment was put into the SQL,
                    // so the text and the parameter set stay in step.
                    if (connecteurId.HasValue)
                    {
                        command.SetParam("CONNECTEURID", connecteurId.Value);
                    }

                    if (isOneTiers)
                    {
                        // First() is safe here because this branch is only taken when the list
                        // holds exactly one element.
                        command.SetParam("TIERSID", listeTiersId.First());
                    }
                    else
                    {
                        // The whole list is sent as one table parameter carrying domain and Guid
                        // columns, which the join above matches against DomaineId and TiersId.
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTiersId, "@TIERSIDS"));
                    }
                    command.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }


        /// <summary>
        /// Supprimer supprimer les params d'envoi des articles d'un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurParamEnvoiArticle(Guid connecteurId)
        {
            // Removes all article-sending settings of one connector in the current domain. Zero
            // matching rows simply deletes nothing.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.ParamEnvoiArticlesConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // Same wrapping as the connector delete: GCDataAccessSessionDelete gets the
                    // command and the ParamEnvoiArticlesConnecteur table before the parameters are
                    // filled in and the command runs.
                    using (GCDataAccessSessionDelete sessionD = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ParamEnvoiArticlesConnecteur, connecteurId))
                    {
                        RenseignerParamConnecteurBase(command, connecteurId);
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Charger les Correspondances Tiers pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <param name="listeCodeTiersExterne">List de string</param>
        /// <returns>BusinessResult avec la Value</returns>
        public static BusinessResult<List<CorrespondanceTiersConnecteur>> ChargerCorrespondancesTiersConnecteur(Guid connecteurId, List<string> listeCodeTiersExterne)
        {
            // br.Value is created up front, so callers get an empty list rather than null when no
            // mapping matches.
            BusinessResult<List<CorrespondanceTiersConnecteur>> br = new BusinessResult<List<CorrespondanceTiersConnecteur>>();
            br.Value = new List<CorrespondanceTiersConnecteur>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                // A null code list leaves out the join and returns every mapping of the connector
                // in the domain. A non-null list adds an INNER JOIN on @LISTETIERSEXTERNE, so only
                // mappings whose CodeExterne appears in it come back. Example: codes ["A","B"]
                // where only "A" is mapped return one item.
                string sSelectCommand = @" SELECT TiersId, CodeExterne FROM GCGestCom.CorrespondanceTiersConnecteur ctc" + (listeCodeTiersExterne == null ? null : " INNER JOIN @LISTETIERSEXTERNE L ON L.DomainId = ctc.DomaineId " +
                                                                " AND CTC.CodeExterne = L.Value") + " WHERE ctc.DomaineId = @DOMAINEID AND ctc.ConnecteurID = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sSelectCommand))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CONNECTEURID", connecteurId);

                    if (listeCodeTiersExterne != null)
                    {
                        // The string list is sent as one table parameter with domain and value
                        // columns, matched on DomainId and CodeExterne above.
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeCodeTiersExterne, "@LISTETIERSEXTERNE"));
                    }

                    using (DataAccessReaderResult oDataReader = command.ExecuteReader())
                    {
                        // Each row becomes one CorrespondanceTiersConnecteur holding only TiersId
                        // and CodeExterne; other properties stay at their defaults.
                        while (oDataReader.Read())
                        {
                            br.Value.Add(new CorrespondanceTiersConnecteur()
                                             {
                                                 CodeExterne = DataReaderHelper.GetStringValue(oDataReader, "CodeExterne"),
                                                 TiersId = DataReaderHelper.GetValue<Guid>(oDataReader, "TiersId")
                                             });
                        }
                    } 
                }

                // Even a read-only query calls Complete under the same success rule as the writes.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }


        /// <summary>
        /// Supprimer les ParamEnvoiClients pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurParamEnvoiClient(Guid connecteurId)
        {
            // Removes the client-sending settings of one connector in the current domain, through
            // the same delete wrapper as the article settings.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.ParamEnvoiClientsConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // The table constant passed here must match the table named in the DELETE
                    // text, ParamEnvoiClientsConnecteur.
                    using (GCDataAccessSessionDelete sessionD = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ParamEnvoiClientsConnecteur, connecteurId))
                    {
                        RenseignerParamConnecteurBase(command, connecteurId);
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer la correspondance article pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurCorrespondanceArticle(Guid connecteurId)
        {
            // Removes every article property mapping of the connector. Unlike the settings
            // deletes, the command runs directly, without a GCDataAccessSessionDelete scope.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                                FROM GCGestCom.CorrespondanceProprieteArticleConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // The helper fills both @DOMAINEID and @CONNECTEURID for this DELETE.
                    RenseignerParamConnecteurBase(command, connecteurId);
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer les params de reception des documents pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurParamReceptionDocuments(Guid connecteurId)
        {
            // Removes the connector's reception-document settings row, wrapped in
            // GCDataAccessSessionDelete with the ParamReceptionDocumentsConnecteur table constant.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                                FROM GCGestCom.ParamReceptionDocumentsConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    using (GCDataAccessSessionDelete sessionD = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ParamReceptionDocumentsConnecteur, connecteurId))
                    {
                        RenseignerParamConnecteurBase(command, connecteurId);
                        command.ExecuteNonQuery();
                    }
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer les params de reception des tiers pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurParamReceptionTiers(Guid connecteurId)
        {
            // Removes the connector's reception-tiers settings row, following the same wrapped
            // delete pattern.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.ParamReceptionTiersConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    using (GCDataAccessSessionDelete sessionD = new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ParamReceptionTiersConnecteur, connecteurId))
                    {
                        RenseignerParamConnecteurBase(command, connecteurId);
                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer les ParamReceptionDocConnecteurEtatDocExtAIntegrer avec un connecteurId
        /// </summary>
        /// <param name="connecteurId">Guid </param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurEtatDocAIntegrerAvecConnecteurId(Guid connecteurId)
        {
            // Removes every "state to integrate" link owned by this connector. The command runs
            // directly, without the delete wrapper.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.ParamReceptionDocConnecteurEtatDocExtAIntegrer
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    RenseignerParamConnecteurBase(command, connecteurId);
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer les ParamReceptionDocConnecteurEtatDocExtAIntegrer avec un etatDocId
        /// </summary>
        /// <param name="etatDocId">Guid de l'état de document externe</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurEtatDocAIntegrerAvecEtatDocId(Guid etatDocId)
        {
            // The same link table cleared from the other side: every link to this external
            // document state is removed, for all connectors in the domain.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.ParamReceptionDocConnecteurEtatDocExtAIntegrer
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND EtatDocumentExterneConnecteurId = @ETATDOCID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // Parameters are set by hand rather than through
                    // RenseignerParamConnecteurBase, because the filter is on @ETATDOCID and not
                    // @CONNECTEURID.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ETATDOCID", etatDocId);
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }


        /// <summary>
        /// Supprimer les EtatDocumentExterneConnecteur pour un connecteur
        /// </summary>
        /// <param name="connecteurId">Guid du connecteur</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerConnecteurEtatDoc(Guid connecteurId)
        {
            // Deletes every external document state defined for the connector in the current
            // domain. The settings and history columns and links that reference these states are
            // handled only by the separate methods above, not here.
            BusinessResult br = new BusinessResult();


            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ConnecteurDAL)))
            {

                string sDeleteCommand = @"DELETE
                                                            FROM GCGestCom.EtatDocumentExterneConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID";

                using (DataAccessCommand command = session.CreateSqlCommand(sDeleteCommand))
                {
                    // The helper supplies the domain and connector parameters this DELETE needs.
                    RenseignerParamConnecteurBase(command, connecteurId);
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
                return br;
            }
        }
        #endregion
    }
}
