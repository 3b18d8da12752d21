/*
 * Reads and writes connector data in SQL Server tables of the GCGestCom schema: reception, send
 * and error history, external document states, connector visibility and product correspondences.
 * Each public method builds its own BusinessResult, opens a GCDataAccessSession bound to it, runs
 * one or two parameterised statements filtered by the domain from GCService.RenvoyerDomaine(), and
 * calls session.Complete() only while the result is still successful. The methods share no state.
 * Saves use an UPDATE followed by an INSERT when no row matched, so one call both creates and
 * updates. The detail purges find rows through their parent rows, so they must run before the
 * matching parent purge.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.DAL
{
	/// <summary>
	/// Classe de DAL pour les Connecteurs.
	/// </summary>
	public static partial class ConnecteurDAL
	{
		#region Copie

		// Copie la liste des HistoriqueReceptionConnecteur du document d'origine vers celui de destination
		/// <summary>
		/// Duplique l'historique de reception d'un document
		/// </summary>
		/// <param name="origineDocumentId">Le document a une origine</param>
		/// <param name="destinationDocumentId">Le document de destination</param>
		/// <returns>resultat contenant les erreurs</returns>
		public static BusinessResult DupliquerHistoriqueReceptionConnecteurPourDocument(Guid origineDocumentId, Guid destinationDocumentId)
		{
			// Instanciation du résultat
			BusinessResult result = new BusinessResult();

			// Instanciation de l'accès base avec la transaction
			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				// Two phases: the Ids of the origin document's history rows are all collected here
				// first, and only after the reader is disposed are the copies inserted on the same
				// session.
				List<Guid> listeHistorique = new List<Guid>();
				string sqlLigneHistorique = @"SELECT Id FROM GCGestCom.HistoriqueReceptionConnecteur
                                WHERE DomaineId = @DOMAINEID
                                    AND DocumentId = @DOCUMENTID";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sqlLigneHistorique))
				{
					// The domain filter keeps the copy inside the current domain, so rows of
					// another domain tied to the same document Id are never read.
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("DOCUMENTID", origineDocumentId);

					using (DataAccessReaderResult reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// Example: if the origin document has three reception history rows,
							// three Ids are collected and three copies are inserted below; if it
							// has none, no insert runs and the session is still completed.
							listeHistorique.Add(DataReaderHelper.GetValue<Guid>(reader, "Id"));
						}
					}
				}

				// on ne passe dans le if que si on recupere des lignes en base
				if (listeHistorique.Count > 0)
				{
					// INSERT ... SELECT copies every column of the source row except Id and
					// DocumentId, which are replaced by a fresh Guid and the destination document,
					// so the copy keeps the original tiers, connector, dates, state and external
					// numbers.
					string sqlInsertLigneHistoriqueReception = @"INSERT INTO GCGestCom.HistoriqueReceptionConnecteur
                                (DomaineId, Id, TiersId, EtatDocumentExterneConnecteurId, ConnecteurId, DocumentId, TypeDonneesSynchroConnecteurId, DtIntegration, DtAchat, NrDocumentExterne, CodeTiersExterne)
                                SELECT DomaineId, @NEWID, TiersId, EtatDocumentExterneConnecteurId, ConnecteurId, @DOCUMENTID, TypeDonneesSynchroConnecteurId, DtIntegration, DtAchat, NrDocumentExterne, CodeTiersExterne
                                FROM GCGestCom.HistoriqueReceptionConnecteur hrc
                                WHERE hrc.DomaineId = @DOMAINEID
                                AND hrc.Id = @ID";

					// One command is reused for every row, and each pass executes it once per
					// collected Id.
					using (DataAccessCommand cmd = session.CreateSqlCommand(sqlInsertLigneHistoriqueReception))
					{
						// on recopie chaque ligne une par une
						foreach (Guid histoId in listeHistorique)
						{
							// The domain is read again on each pass because the parameters are
							// cleared at the end of every iteration.
							cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
							cmd.SetParam("ID", histoId);
							// A new Guid per copy keeps the copies distinct from the source rows
							// and from each other.
							cmd.SetParam("NEWID", Guid.NewGuid());
							cmd.SetParam("DOCUMENTID", destinationDocumentId);
							cmd.ExecuteNonQuery();
							// After clearing, all four parameters have to be set again before the
							// next execution, which the start of the loop does.
							cmd.Parameters.Clear();
							// Copying stops at the first failure recorded in result; the copies
							// already inserted stay inside the session, which is then left without
							// Complete.
							if (!result.IsSuccess) break;
						}
					}
				}

				// Transaction terminé
				if (result.IsSuccess)
					session.Complete();
			}

			// Retour résultat
			return result;
		}

		#endregion

		/// <summary>
		/// Passe en visibilte = 0 les connecteurs sélectionnés (seulement celui sélectionné, ne prend pas en compte le parent)
		/// </summary>
		/// <param name="connecteurId">ID du connecteur a passer visibilite =0</param>
		/// <returns>resultat</returns>
		public static BusinessResult ModifierVisibiliteListeConnecteur(Guid connecteurId)
		{
			// Only the single row with this Id in the current domain gets EstVisible = 0; an Id
			// that matches no row updates nothing, and nothing here treats that as an error.
			BusinessResult result = new BusinessResult();
			string sql = @"UPDATE GCGestCom.Connecteur
                                SET EstVisible = 0
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @CONNECTEURID";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					// The query needs @DOMAINEID and @CONNECTEURID, and no other SetParam call is
					// made here, so this call must supply both.
					RenseignerParamConnecteurBase(cmd, connecteurId);
					cmd.ExecuteNonQuery();
				}

				// Complete is reached only while result is successful; on failure the using block
				// disposes the session without it.
				if (result.IsSuccess)
					session.Complete();
			}

			return result;
		}

        /// <summary>
        /// Purges the detail rows of every send history row dated on or before datePurge in the
        /// current domain. The date test is &lt;=, so a row whose DtEnvoi equals datePurge is
        /// removed. Details are found through their parent rows, so this must run before
        /// SupprimerListeHistoriqueEnvoiConnecteur with the same date, or the parents would be gone
        /// and their details would no longer match.
        /// </summary>
        public static BusinessResult SupprimerListeHistoriqueEnvoiConnecteurDetails(DateTime datePurge)
        {
			BusinessResult result = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				// Query pour suppression
				string sql =
							@"DELETE
                                                        FROM GCGestCom.HistoriqueEnvoiConnecteurDetail
                                                        WHERE DomaineId = @DOMAINEID
                                                        AND HistoriqueEnvoiConnecteurId IN (
                                                            Select Id
                                                            FROM GCGestCom.HistoriqueEnvoiConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND DtEnvoi <= @DATEPURGE)";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					// @DOMAINEID is used twice in the statement, on the detail table and in the
					// subquery, yet it is set once.
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("DATEPURGE", datePurge);
					cmd.ExecuteNonQuery();
				}

				// Transaction terminée
				if (result.IsSuccess)
					session.Complete();
				// Returning inside the using block still disposes the session before the caller
				// gets result.
				return result;
			}
        }

        /// <summary>
        /// Deletes the send history rows of the current domain whose DtEnvoi is on or before
        /// datePurge. Example: with datePurge set to the start of a month, every row sent up to and
        /// including that exact instant goes, and later rows stay. The detail rows of these parents
        /// are handled by SupprimerListeHistoriqueEnvoiConnecteurDetails, which has to be called
        /// first.
        /// </summary>
        public static BusinessResult SupprimerListeHistoriqueEnvoiConnecteur(DateTime datePurge)
        {
			BusinessResult result = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				// Query pour suppression
				string sql =
							@"DELETE
                                                FROM GCGestCom.HistoriqueEnvoiConnecteur
                                                WHERE DomaineId = @DOMAINEID
                                                AND DtEnvoi <= @DATEPURGE";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("DATEPURGE", datePurge);
					cmd.ExecuteNonQuery();
				}

				// Transaction terminée
				if (result.IsSuccess)
					session.Complete();
				return result;
			}
        }

        /// <summary>
        /// Same pattern as the send detail purge, applied to error history: details are selected
        /// through parent rows with DtErreur &lt;= datePurge. It must therefore run before
        /// SupprimerListeHistoriqueErreurConnecteur for the same date.
        /// </summary>
        public static BusinessResult SupprimerListeHistoriqueErreurConnecteurDetails(DateTime datePurge)
        {
	        BusinessResult result = new BusinessResult();

	        using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
	        {
		        // Query pour suppression
		        string sql =	@"DELETE
                                                            FROM GCGestCom.HistoriqueErreurConnecteurDetail
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND HistoriqueErreurConnecteurId IN (
                                                                Select Id
                                                                FROM GCGestCom.HistoriqueErreurConnecteur
                                                                WHERE DomaineId = @DOMAINEID
                                                                AND DtErreur <= @DATEPURGE)";

		        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
		        {
			        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
			        cmd.SetParam("DATEPURGE", datePurge);
			        cmd.ExecuteNonQuery();
		        }

		        // Transaction terminée
		        if (result.IsSuccess)
			        session.Complete();
		        return result;
	        }
        }

        /// <summary>
        /// Deletes the error history rows dated on or before datePurge in the current domain, with
        /// the same inclusive comparison and domain filter as the other purges.
        /// </summary>
        public static BusinessResult SupprimerListeHistoriqueErreurConnecteur(DateTime datePurge)
        {
	        BusinessResult result = new BusinessResult();

	        using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurDAL)))
	        {
		        // Query pour suppression
		        string sql =	@"DELETE
                                                            FROM GCGestCom.HistoriqueErreurConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND DtErreur <= @DATEPURGE";

		        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
		        {
			        cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
			        cmd.SetParam("DATEPURGE", datePurge);
			        cmd.ExecuteNonQuery();
		        }

		        // Transaction terminée
		        if (result.IsSuccess)
			        session.Complete();
		        return result;
	        }
        }

		/// <summary>
		/// Suppression d'un Historique des envois détails en fonction d'un Connecteur
		/// </summary>
		/// <param name="connecteurId">Id du connecteurEnvoi. <see cref="HistoriqueEnvoiConnecteurDetail"/></param>
		/// <returns></returns>
		public static BusinessResult SupprimerHistoriqueEnvoiConnecteurDetails(Guid connecteurId)
		{
			BusinessResult result = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				// Query pour suppression
				string sql =
							@"DELETE
                                                        FROM GCGestCom.HistoriqueEnvoiConnecteurDetail
                                                        WHERE DomaineId = @DOMAINEID
                                                        AND HistoriqueEnvoiConnecteurId IN (
                                                            Select Id
                                                            FROM GCGestCom.HistoriqueEnvoiConnecteur
                                                            WHERE DomaineId = @DOMAINEID
                                                            AND ConnecteurId = @CONNECTEURID)";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					// The connector filter applies to the parent send history rows in the
					// subquery; the detail table is matched only by domain and parent Id.
					RenseignerParamConnecteurBase(cmd, connecteurId);
					cmd.ExecuteNonQuery();
				}

				// Transaction terminée
				if (result.IsSuccess)
					session.Complete();
				return result;
			}
		}

		/// <summary>
		/// Suppression d'un Historique des envois en fonction d'un Connecteur
		/// </summary>
		/// <param name="connecteurId">Id du connecteurEnvoi. <see cref="HistoriqueEnvoiConnecteur"/></param>
		/// <returns></returns>
		public static BusinessResult SupprimerHistoriqueEnvoiConnecteur(Guid connecteurId)
		{
			// Removes every send history row of one connector in the current domain; as with the
			// date purge, detail rows are reached through these parents, so
			// SupprimerHistoriqueEnvoiConnecteurDetails has to run first.
			BusinessResult result = new BusinessResult();

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				// Query pour suppression
				string sql =
							@"DELETE
                                                FROM GCGestCom.HistoriqueEnvoiConnecteur
                                                WHERE DomaineId = @DOMAINEID
                                                AND ConnecteurId = @CONNECTEURID";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					RenseignerParamConnecteurBase(cmd, connecteurId);
					cmd.ExecuteNonQuery();
				}

				// Transaction terminée
				if (result.IsSuccess)
					session.Complete();
				return result;
			}
		}

		/// <summary>
		/// Sauve un objet HistoriqueReceptionConnecteur en base
		/// </summary>
		/// <param name="historiqueReceptionConnecteur">objet à sauver</param>
		/// <returns>BusinessResult</returns>
		public static BusinessResult SauverHistoriqueReceptionConnecteur(HistoriqueReceptionConnecteur historiqueReceptionConnecteur)
		{
			// A null argument is rejected before any session is opened.
			Lanlavik.Requires.NotNull(historiqueReceptionConnecteur, "historiqueReceptionConnecteur");

			BusinessResult result = new BusinessResult();

			// Upsert keyed on DomaineId and Id: the UPDATE runs first, and when @@ROWCOUNT is 0
			// the INSERT creates the row. Example: a new history object whose Id is not yet in the
			// table updates 0 rows and is inserted, while saving it a second time updates the same
			// row.
			string sql = @"UPDATE GCGestCom.HistoriqueReceptionConnecteur
                                SET TiersId = @TIERSID,
                                    ConnecteurId = @CONNECTEURID,
                                    DocumentId = @DOCUMENTID,
                                    DtAchat = @DTACHAT,
                                    DtIntegration = @DTINTEGRATION,
                                    EtatDocumentExterneConnecteurId = @ETATDOCEXTERNE,
                                    TypeDonneesSynchroConnecteurId = @TYPEDONNEESYNCHROCONNECTEUR,
                                    NrDocumentExterne = @NRDOCUMENTEXTERNE,
                                    CodeTiersExterne = @CODETIERSEXTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.HistoriqueReceptionConnecteur(Id, TiersId, ConnecteurId, DocumentId, DtAchat, 
                                    DtIntegration, EtatDocumentExterneConnecteurId, TypeDonneesSynchroConnecteurId, NrDocumentExterne, CodeTiersExterne, DomaineId)
                                    VALUES(@ID, @TIERSID, @CONNECTEURID, @DOCUMENTID, @DTACHAT, @DTINTEGRATION, 
                                    @ETATDOCEXTERNE, @TYPEDONNEESYNCHROCONNECTEUR, @NRDOCUMENTEXTERNE, @CODETIERSEXTERNE, @DOMAINEID)
                                END ";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					// The connector of the history object is passed here, and no other call sets
					// @DOMAINEID or @CONNECTEURID, both of which the statement uses.
					RenseignerParamConnecteurBase(cmd, historiqueReceptionConnecteur.ConnecteurId);

					cmd.SetParam("ID", historiqueReceptionConnecteur.Id);
					cmd.SetParam("TIERSID", historiqueReceptionConnecteur.TiersId);
					cmd.SetParam("DOCUMENTID", historiqueReceptionConnecteur.DocumentId);
					cmd.SetParam("DTACHAT", historiqueReceptionConnecteur.DtAchat);
					cmd.SetParam("DTINTEGRATION", historiqueReceptionConnecteur.DtIntegration);
					cmd.SetParam("ETATDOCEXTERNE", historiqueReceptionConnecteur.EtatDocumentExterneId);
					// The parameter stores the value returned by GetDataValue() on
					// TypeDonneeSynchroConnecteur, not the property itself; the send and error
					// saves do the same for their type properties.
					cmd.SetParam("TYPEDONNEESYNCHROCONNECTEUR", historiqueReceptionConnecteur.TypeDonneeSynchroConnecteur.GetDataValue());
					cmd.SetParam("NRDOCUMENTEXTERNE", historiqueReceptionConnecteur.NrDocumentExterne);
					cmd.SetParam("CODETIERSEXTERNE", historiqueReceptionConnecteur.CodeTiersExterne);

					cmd.ExecuteNonQuery();
				}

				if (result.IsSuccess)
					session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Sauver l'historique d'envoi Connecteur
		/// </summary>
		/// <param name="historiqueEnvoiConnecteur">HistoriqueEnvoiConnecteur</param>
		/// <returns>resultat</returns>
		public static BusinessResult SauverHistoriqueEnvoiConnecteur(HistoriqueEnvoiConnecteur historiqueEnvoiConnecteur)
		{
			// Saves a send history row and then its detail row within one session; the detail is
			// written only if the header save left result successful.
			Lanlavik.Requires.NotNull(historiqueEnvoiConnecteur, "historiqueEnvoiConnecteur");
			BusinessResult result = new BusinessResult();

			// Same UPDATE-then-INSERT upsert as for reception history, keyed on DomaineId and Id.
			string sql = @"UPDATE GCGestCom.HistoriqueEnvoiConnecteur
                                SET ConnecteurId = @CONNECTEURID,
                                    DtEnvoi = @DTENVOI,
                                    TypeSelectionEnvoiConnecteurId = @TYPESELECTIONENVOICONNECTEUR,
                                    TypeDonneesSynchroConnecteurId = @TYPEDONNEESYNCHROCONNECTEUR
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.HistoriqueEnvoiConnecteur(Id, ConnecteurId, DtEnvoi, TypeSelectionEnvoiConnecteurId, TypeDonneesSynchroConnecteurId, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @DTENVOI, @TYPESELECTIONENVOICONNECTEUR, @TYPEDONNEESYNCHROCONNECTEUR, @DOMAINEID)
                                END ";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					RenseignerParamConnecteurBase(cmd, historiqueEnvoiConnecteur.ConnecteurId);

					cmd.SetParam("ID", historiqueEnvoiConnecteur.Id);
					cmd.SetParam("DTENVOI", historiqueEnvoiConnecteur.DtEnvoi);
					cmd.SetParam("TYPESELECTIONENVOICONNECTEUR", historiqueEnvoiConnecteur.TypeSelectionEnvoiConnecteur.GetDataValue());
					cmd.SetParam("TYPEDONNEESYNCHROCONNECTEUR", historiqueEnvoiConnecteur.TypeDonneeSynchroConnecteur.GetDataValue());

					cmd.ExecuteNonQuery();
				}
				// Skipping the detail after a failed header save keeps a detail row from being
				// written for a header that was not saved.
				if (result.IsSuccess)
				{
					// The detail row is keyed by HistoriqueEnvoiConnecteurId alone, so each send
					// history row has at most one detail written by this method, and a second save
					// overwrites Detail rather than adding a row.
					string sqlDetails = @"UPDATE GCGestCom.HistoriqueEnvoiConnecteurDetail
                                SET Detail = @DETAILENVOI
                                WHERE DomaineId = @DOMAINEID
                                    AND HistoriqueEnvoiConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.HistoriqueEnvoiConnecteurDetail(HistoriqueEnvoiConnecteurId, Detail, DomaineId)
                                    VALUES(@ID, @DETAILENVOI, @DOMAINEID)
                                END ";

					using (DataAccessCommand cmd = session.CreateSqlCommand(sqlDetails))
					{
						cmd.SetParam("ID", historiqueEnvoiConnecteur.Id);
						cmd.SetParam("DETAILENVOI", historiqueEnvoiConnecteur.DetailEnvoi);
						cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
						cmd.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Sauver l'historique d'erreur Connecteur
		/// </summary>
		/// <param name="historiqueErreurConnecteur">HistoriqueErreurConnecteur</param>
		/// <returns>resultat</returns>
		public static BusinessResult SauverHistoriqueErreurConnecteur(HistoriqueErreurConnecteur historiqueErreurConnecteur)
		{
			// Saves an error history row and its detail in one session, with the same order and
			// success checks as the send history save.
			Lanlavik.Requires.NotNull(historiqueErreurConnecteur, "historiqueErreurConnecteur");
			BusinessResult result = new BusinessResult();

			// Upsert on DomaineId and Id. On update every listed column is overwritten, including
			// Justification and DtTraitementManuel, so a caller saving a partly filled object
			// replaces those columns with whatever the object holds.
			string sql = @"UPDATE GCGestCom.HistoriqueErreurConnecteur
                                SET ConnecteurId = @CONNECTEURID,
                                    DtErreur = @DTERREUR,
                                    NrDocumentExterne = @NRDOCUMENTEXTERNE,
                                    PrenomExterne = @PRENOMEXTERNE,
                                    NomExterne = @NOMEXTERNE,
                                    TypeSynchroConnecteurId = @TYPESYNCHROCONNECTEUR,
                                    TypeErreurSynchroConnecteurId = @TYPEERREURSYNCHROCONNECTEUR,
                                    TypeDonneesSynchroConnecteurId = @TYPEDONNEESYNCHROCONNECTEUR,
                                    Justification = @JUSTIFICATION,
                                    DtTraitementManuel = @DTTRAITEMENTMANUEL,
                                    CodeTiersExterne = @CODETIERSEXTERNE
                                WHERE DomaineId = @DOMAINEID
                                    AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.HistoriqueErreurConnecteur(Id, ConnecteurId, DtErreur, NrDocumentExterne, PrenomExterne, NomExterne, TypeSynchroConnecteurId, TypeErreurSynchroConnecteurId, TypeDonneesSynchroConnecteurId, Justification, DtTraitementManuel, CodeTiersExterne, DomaineId)
                                    VALUES(@ID, @CONNECTEURID, @DTERREUR, @NRDOCUMENTEXTERNE, @PRENOMEXTERNE, @NOMEXTERNE, @TYPESYNCHROCONNECTEUR, @TYPEERREURSYNCHROCONNECTEUR, @TYPEDONNEESYNCHROCONNECTEUR, @JUSTIFICATION, @DTTRAITEMENTMANUEL, @CODETIERSEXTERNE, @DOMAINEID)
                                END ";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					RenseignerParamConnecteurBase(cmd, historiqueErreurConnecteur.ConnecteurId);

					cmd.SetParam("ID", historiqueErreurConnecteur.Id);
					cmd.SetParam("DTERREUR", historiqueErreurConnecteur.DtErreur);
					cmd.SetParam("NRDOCUMENTEXTERNE", historiqueErreurConnecteur.NrDocumentExterne);
					cmd.SetParam("PRENOMEXTERNE", historiqueErreurConnecteur.PrenomExterne);
					cmd.SetParam("NOMEXTERNE", historiqueErreurConnecteur.NomExterne);
					cmd.SetParam("TYPESYNCHROCONNECTEUR", historiqueErreurConnecteur.TypeSynchroConnecteur.GetDataValue());
					cmd.SetParam("TYPEERREURSYNCHROCONNECTEUR", historiqueErreurConnecteur.TypeErreurSynchroConnecteur.GetDataValue());
					cmd.SetParam("TYPEDONNEESYNCHROCONNECTEUR", historiqueErreurConnecteur.TypeDonneeSynchroConnecteur.GetDataValue());
					cmd.SetParam("JUSTIFICATION", historiqueErreurConnecteur.Justification);
					cmd.SetParam("DTTRAITEMENTMANUEL", historiqueErreurConnecteur.DtTraitementManuel);
					cmd.SetParam("CODETIERSEXTERNE", historiqueErreurConnecteur.CodeTiersExterne);

					cmd.ExecuteNonQuery();
				}

				// The detail is written only if the header statement kept result successful, and
				// Complete then needs both steps to have succeeded.
				if (result.IsSuccess)
				{
					// As for send details, one detail per error history row, matched by
					// HistoriqueErreurConnecteurId and the domain, and created on the first save.
					string sqlDetails = @"UPDATE GCGestCom.HistoriqueErreurConnecteurDetail
                                SET Detail = @DETAILERREUR
                                WHERE DomaineId = @DOMAINEID
                                    AND HistoriqueErreurConnecteurId = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.HistoriqueErreurConnecteurDetail(HistoriqueErreurConnecteurId, Detail, DomaineId)
                                    VALUES(@ID, @DETAILERREUR, @DOMAINEID)
                                END ";

					using (DataAccessCommand cmd = session.CreateSqlCommand(sqlDetails))
					{
						cmd.SetParam("ID", historiqueErreurConnecteur.Id);
						cmd.SetParam("DETAILERREUR", historiqueErreurConnecteur.DetailErreur);
						cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
						cmd.ExecuteNonQuery();
					}
				}

				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Verifie l'existence d'un code de connecteur
		/// </summary>
		/// <param name="codeConnecteur">code a verifier</param>
		/// <returns>resulat bool</returns>
		public static BusinessResult<bool> ExisterCodeConnecteur(string codeConnecteur)
		{
			// Value starts at false, so a code with no matching row returns false, and a failure
			// before the read also leaves false in a result that is not successful.
			BusinessResult<bool> result = new BusinessResult<bool>();
			result.Value = false;

			string sql = @"SELECT Code
                                FROM GCGestCom.Connecteur
                                WHERE DomaineId = @DOMAINEID 
                                AND Code = @CODECONNECTEUR";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.SetParam("CODECONNECTEUR", codeConnecteur);
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

					using (DataAccessReaderResult reader = cmd.ExecuteReader())
					{
						// One row is enough; if several connectors in the domain share the code,
						// the answer is still true and the other rows are not read.
						if (reader.Read())
						{
							result.Value = true;
						}
					}
				}

				if (result.IsSuccess)
					session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Sauvegarde une etat document externe
		/// </summary>
		/// <param name="etatDoc">EtatDocumentExterneConnecteur</param>
		/// <returns>resultat</returns>
		public static BusinessResult SauvegaderListeEtatDocumentExterne(EtatDocumentExterneConnecteur etatDoc)
		{
			// Upsert for an external document state: the UPDATE changes only Libelle, so
			// ConnecteurId and Code are written only when the INSERT creates the row and later
			// saves leave them unchanged.
			Lanlavik.Requires.NotNull(etatDoc, "etatDoc");
			BusinessResult result = new BusinessResult();

			// Example: saving a state whose Id is already stored with another Code changes only
			// its label; the stored Code stays as first inserted.
			string sql = @"UPDATE GCGestCom.EtatDocumentExterneConnecteur
                                SET Libelle = @LIBELLE 
                                WHERE DomaineId = @DOMAINEID
                                AND Id = @ID
                                IF @@ROWCOUNT = 0
                                BEGIN
                                    INSERT INTO GCGestCom.EtatDocumentExterneConnecteur(ConnecteurId, Id, Code, Libelle, DomaineId)
                                    VALUES(@CONNECTEURID, @ID, @CODE, @LIBELLE, @DOMAINEID)
                                END ";

			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					RenseignerParamConnecteurBase(cmd, etatDoc.ConnecteurId);
					cmd.SetParam("ID", etatDoc.Id);
					cmd.SetParam("CODE", etatDoc.Code);
					cmd.SetParam("LIBELLE", etatDoc.Libelle);
					cmd.ExecuteNonQuery();
				}

				if (result.IsSuccess)
					session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Suppression d'un etatDocExterne d'un Connecteur
		/// </summary>
		/// <param name="etatDocId">id de l'etatDocExterne</param>
		/// <returns>resultat</returns>
		public static BusinessResult SupprimerEtatDocumentExterne(Guid etatDocId)
		{
			// Deletes one external document state by Id in the current domain; an unknown Id
			// deletes nothing and is not reported.
			BusinessResult result = new BusinessResult();
			string sql = @"DELETE
                                FROM GCGestCom.EtatDocumentExterneConnecteur
                                WHERE DomaineId = @DOMAINEID
                                AND Id = @ID";


			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(Lanlavik.GC.GestionCom.Import.Connecteurs.DAL.ConnecteurDAL)))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					cmd.SetParam("ID", etatDocId);
					cmd.ExecuteNonQuery();
				}

				if (result.IsSuccess)
					session.Complete();
				return result;
			}
		}

		/// <summary>
		/// Génère la requête permettant de charger la liste des correspondances d'article d'un connecteur
		/// </summary>
		/// <param name="filtre">Les données du filtre permettant de modifier les critères de sélection</param>
		/// <returns>La requête</returns>
		private static string DonnerRequeteChargerListeCorrespondanceProduitConnecteur(FiltreCorrespondanceProduitConnecteur filtre)
		{
			// Builds the SELECT text only; the caller must set @DOMAINEID, set @CONNECTEURID when
			// filtre.ConnecteurId is not empty, and set the table parameter @LISTEPRODUITID in
			// Selection mode. filtre is read without a null check, so it must not be null.
			StringBuilder sql = new StringBuilder();
			sql.Append("SELECT P.Id AS ProduitId, CPC.ConnecteurId, CPC.CodeArticleExterne");
			sql.Append(", CPPC.CodeDeclinaisonExterne, CPPC.CodeImageExterne");
			sql.Append(", cpkc.EquipementModeleId, cpkc.Taille, cpkc.TypeFacturationKarnottId");
			sql.AppendLine(" FROM GCGestCom.Produit P ");

			// On décide du type de jointure entre produit et correspondance
			sql.Append(filtre.InclureNonDefinies ? "LEFT" : "INNER");
			// The correspondence table and its two per-connector extension tables are joined
			// together inside the parentheses, then joined to Produit as one block, so the LEFT or
			// INNER choice applies to the whole block.
			sql.Append(" JOIN (");
			sql.Append("GCGestCom.CorrespondanceProduitConnecteur CPC");
			sql.Append(" LEFT JOIN GCGestCom.CorrespondanceProduitPrestashopConnecteur CPPC on CPPC.DomaineId = CPC.DomaineId and CPPC.ProduitId = CPC.ProduitId AND CPPC.ConnecteurId = CPC.ConnecteurId");
			sql.Append(" LEFT JOIN GCGestCom.CorrespondanceProduitKarnottConnecteur cpkc ON cpc.DomaineId = cpkc.DomaineId AND cpc.ProduitId = cpkc.ProduitId AND cpc.ConnecteurId = cpkc.ConnecteurId");
			// With LEFT, a product without a correspondence row still comes back with null
			// correspondence columns; with INNER it is dropped.
			sql.Append(")on CPC.DomaineId = P.DomaineId and CPC.ProduitId = P.Id");


			// The connector test goes into the ON clause rather than the WHERE. With a LEFT join,
			// products that have no correspondence for this connector are therefore still listed
			// with nulls; with an INNER join, only products that have one remain.
			if (!filtre.ConnecteurId.IsNullOrEmpty())
			{
				sql.Append(" AND CPC.ConnecteurId = @CONNECTEURID");
			}

			if (filtre.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.Selection)
			{
				// In Selection mode the products are limited to the Ids in the @LISTEPRODUITID
				// table parameter, joined on its domain and Value columns.
				sql.AppendLine(" INNER JOIN @LISTEPRODUITID ListeId ON ListeId.DomainId = P.DomaineId AND ListeId.Value = P.Id");
			}

			// These conditions apply in every mode: the current domain, only the two listed
			// TypeProduitId values, and Visibilite = 0.
			sql.AppendLine(" WHERE P.DomaineId = @DOMAINEID AND P.TypeProduitId IN ('COM', 'COLCO') AND P.Visibilite = 0");
			// Export mode adds the EstPublieExportConnecteur = 1 condition; any other
			// TypeSelectionArticle value adds neither this nor the product-list join.
			if (filtre.TypeSelectionArticle == TypeSelectionEnvoiConnecteurEnum.Export)
			{
				sql.AppendLine(" AND P.EstPublieExportConnecteur = 1");
			}
			sql.AppendLine(" ORDER BY P.Code");

			// The rows come back ordered by product code.
			return sql.ToString();
		}
	}
}
