/*
 * Reads stock movement lines that are still pending synchronisation, grouped by movement nature,
 * and writes back their container links and synchronisation state. Each loader builds a SQL query
 * that filters on the current domain, the pending state and an optional start date, and fills a
 * list through a Creer...DepuisDataReader mapper. Once the reader is closed, the loader fetches
 * the containers of each line and wraps the line in a SynchroCuveElement. The notification,
 * document and loss queries split the same movements between them with complementary conditions,
 * so changing one filter usually means changing its counterpart. Methods that run SQL open a
 * GCDataAccessSession bound to the result they return, and most call Complete only when that
 * result holds no error.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using System;
using System.Collections.Generic;
using System.Text;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
	/// <summary>
	/// Holds no fields. Each call reads the current domain itself, through
	/// CVInfos.RenvoyerDomaineId or GCService.RenvoyerDomaine, and calls share nothing but the
	/// database.
	/// </summary>
	public static class SynchronisationERPDAL
	{
		#region ExisterMouvementsASynchroniser
		/// <summary>
		/// Tells whether at least one pending detail line exists whose movement nature is among
		/// those enabled in paramSynchro. The query reads a single row with TOP(1), and the value
		/// becomes true as soon as a row is returned. The nature list comes from
		/// RecupererListeNatureMouvementASynchroniser, so bottling movements always count and
		/// notification natures count only when VoirNotifications is set. When no row matches, the
		/// value stays false.
		/// </summary>
		public static BusinessResult<bool> ExisterMouvementsASynchroniser(ParamSynchro paramSynchro)
		{
			bool value = false;
			BusinessResult<bool> result = new BusinessResult<bool>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "SELECT top(1) * FROM GCGestCom.MvtStockDetail D "; // On prend juste un enregistrement
				requete += " INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND M.Id = D.MvtStockId ";
				// The nature list is joined as a table with Value and DomainId columns, so a
				// movement matches only when both its nature code and its domain appear in that
				// table.
				requete += " INNER JOIN @TypeMouvementASynchroniser tmas ON tmas.Value = M.MvtStockNatureId AND tmas.DomainId = M.DomaineId ";
				requete += " WHERE EtatSynchronisationId ='ASYNC' AND  D.DomaineID = @DOMAINEID ";

				List<string> listMvtStockNature = RecupererListeNatureMouvementASynchroniser(paramSynchro);

				var bResult = new BusinessResult();
				using (var command = session.CreateSqlCommand(requete))
				{
					// The table name given here must match the @TypeMouvementASynchroniser name
					// used in the JOIN of the query text.
					command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listMvtStockNature, "TypeMouvementASynchroniser"));
					command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					using (var reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							value = true;
						}
					}
					result.Merge(bResult);
				}
				if (bResult.IsSuccess)
					session.Complete();
			}
			result.Value = value;
			return result;
		}
		#endregion

		#region ChargerListeMouvementSynchro

		#region ChargerListeMouvementSynchro

		/// <summary>
		/// Charger mouvement depot à synchroniser
		/// ajouter la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<NotificationSynchro>> ChargerListeNotificationSynchro(DateTime? dateDebutSynchro)
		{
			// Collects the pending lines that are shown as notifications rather than synchronised
			// as cellar movements: one NotificationSynchro per detail line, in ascending line
			// date. The value list is created before the session opens, so a caller gets an empty
			// list, not null, when nothing matches.
			BusinessResult<List<NotificationSynchro>> result = new BusinessResult<List<NotificationSynchro>>
			{
				Value = new List<NotificationSynchro>()
			};
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("SELECT Do.TypeDocument, Do.NrDocument ,D.Id AS MvtStockDetailId, D.SocieteId, D.CuveeId, D.Dt, D.MillesimeId, M.NrPiece ");
				requete.Append(", P.FamPdtId AS ProduitId, D.MvtStockSensId, D.Volume, M.Commentaire, N.ResourceId ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND M.Id = D.MvtStockId ");
				// The loss table is left-joined so that lines of other natures keep their row. Its
				// TypePerteId is only tested in the loss clause further down.
				requete.Append("LEFT JOIN GCGestCom.Perte AS Pe ON D.DomaineId = Pe.DomaineId AND Pe.MvtStockId = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND  D.ProduitId = P.Id ");
				requete.Append("LEFT JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = P.CondiProduitId ");
				// Joining the nature table supplies ResourceId, which the mapper stores as
				// InfosMouvement.
				requete.Append("INNER JOIN GCGestCom.MvtStockNature N ON N.Id = M.MvtStockNatureId ");
				// Document detail and document are left-joined because many natures carry no
				// document. For those lines TypeDocument and NrDocument come back null, and the
				// mapper falls back to empty strings.
				requete.Append("LEFT JOIN GCGestCom.DocDetail Doc ON D.DomaineId = Doc.DomaineId AND D.DocDetailId = Doc.Id ");
				requete.Append("LEFT JOIN GCGestCom.Document Do ON Doc.DomaineId = Do.DomaineId AND Doc.DocumentId = Do.Id ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				// The DegustFam, Inventaire, MiseEnBouteille, TravailAFacon and Coupage natures
				// are never listed as notifications. The dedicated loaders in this class query
				// them instead.
				requete.Append("AND M.MvtStockNatureId not in ( @MVTSTOCKNATUREID1, @MVTSTOCKNATUREID5, @MVTSTOCKNATUREID6, @MVTSTOCKNATUREID8, @COUPAGE) ");
				// A depot transfer appears here only on its entry side.
				// ChargerListeDocumentSynchro takes the transfer lines whose direction is not
				// entry, so the two queries share each transfer between them without overlap.
				requete.Append("AND (M.MvtStockNatureId <> @MVTSTOCKNATUREID4 OR (M.MvtStockNatureId = @MVTSTOCKNATUREID4 AND D.MvtStockSensId = @ENTREE)) ");
				// Sales lines count as notifications only for returns (RT) or credit notes (AV), or for
				// invoice lines with a negative volume. For example, an invoice line of -5 becomes
				// a notification, while a line of +5 is picked up by ChargerListeDocumentSynchro.
				requete.Append("AND (M.MvtStockNatureId <> @MVTSTOCKNATUREID2 OR (M.MvtStockNatureId = @MVTSTOCKNATUREID2 AND (Do.TypeDocument =@TYPERT OR  Do.TypeDocument = @TYPEAV OR (Do.TypeDocument = @TYPEFA AND D.Volume <0)))) ");
				// Purchase lines follow the same split as sales lines: returns (AT) or credit
				// notes (AA), or invoice lines below zero, become notifications; the rest go to the
				// document loader.
				requete.Append("AND (M.MvtStockNatureId <> @MVTSTOCKNATUREID3 OR (M.MvtStockNatureId = @MVTSTOCKNATUREID3 AND (Do.TypeDocument = @TYPEAA OR  Do.TypeDocument = @TYPEAT OR (Do.TypeDocument = @TYPEAF AND D.Volume <0)))) ");
				// Losses appear here only when their loss type equals the PerteLies code.
				// ChargerListePertesSynchro excludes exactly that type, so no loss line is
				// returned by both methods.
				requete.Append("AND (M.MvtStockNatureId <> @MVTSTOCKNATUREID7 OR (M.MvtStockNatureId = @MVTSTOCKNATUREID7 AND Pe.TypePerteId = @TYPEPERTEID)) ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				// The date clause and its parameter are added under the same HasValue test. If the
				// clause were appended without the parameter, SQL Server would reject the command
				// for an undeclared variable.
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				// Rows, and so the returned list, come out in ascending detail line date.
				requete.Append("ORDER BY D.Dt");

				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					// Every placeholder in the query text needs a parameter here, including each
					// nature code in the NOT IN list and each document type used in the OR
					// clauses.
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.DegustFam));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID2", StockCst.MvtStockNatureCode.DocVente));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID3", StockCst.MvtStockNatureCode.DocAchat));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID4", StockCst.MvtStockNatureCode.DocTrfDepot));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID5", StockCst.MvtStockNatureCode.Inventaire));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID6", StockCst.MvtStockNatureCode.MiseEnBouteille));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID7", StockCst.MvtStockNatureCode.Perte));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPERTEID", StockCst.MvtStockNatureCode.PerteLies));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID8", StockCst.MvtStockNatureCode.TravailAFacon));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@COUPAGE", StockCst.MvtStockNatureCode.Coupage));
					// Document type codes are compared with the data value of the enum, so they
					// are converted with EnumHelper.GetDataValue before binding.
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAA", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.AvoirAchat)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAT", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.RetourLivraisonAchat)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAF", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchat)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAV", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.Avoir)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPERT", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.RetourLivraison)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEFA", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.Facture)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ENTREE", StockCst.MvtStockSensCode.Entree));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}

					// Each row becomes one notification directly; unlike the other loaders, no
					// container lookup follows.
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							result.Value.Add(CreerNotificationSynchroDepuisDataReader(reader));
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Charger la liste de MvtStockDetailContenant
		/// </summary>
		/// <param name="mvtStockDetailId"></param>
		/// <returns></returns>
		public static BusinessResult<List<MvtStockDetailContenant>> ChargerListeDetailContenant(Guid mvtStockDetailId)
		{
			BusinessResult<List<MvtStockDetailContenant>> result = new BusinessResult<List<MvtStockDetailContenant>>
			{
				Value = new List<MvtStockDetailContenant>()
			};
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "SELECT MvtStockDetailId, ContenantId, Volume " +
								 " FROM Cuverie.MvtStockDetailContenant " +
								 " WHERE MvtStockDetailId = @MvtStockDetailId AND " +
								 " DomaineID = @DOMAINEID ";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MvtStockDetailId", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							result.Value.Add(CreerDetailContenantDepuisDataReader(reader));
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		#region ChargerListeDegustationSynchro
		/// <summary>
		/// Charger la liste des dégustations à synchroniser
		/// ajouter la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListeDegustationSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>();
			result.Value = new List<SynchroCuveElement>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				List<DegustationSynchro> listDegustationSynchro = new List<DegustationSynchro>();


				requete.Append("SELECT D.DepotId, D.SocieteId, Degust.Commentaire, D.CuveeId, Degust.Dt, P.FamPdtId AS FamPdtId, D.MillesimeId, M.NrPiece ");
				requete.Append(", P.Id AS PdtId, D.Volume, D.Id AS MvtStockDetailId, Degust.Id AS DegustID ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.Degust AS Degust ON D.DomaineId = Degust.DomaineId AND D.MvtStockId = Degust.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND M.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND  D.ProduitId = P.Id ");
				// The conditioning product is joined on D.CondiProduitId so that its EstLoge flag
				// can be tested below. Only lines whose conditioning has EstLoge = 0 are kept; the
				// inventory and loss loaders apply the same test.
				requete.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				requete.Append("AND M.MvtStockNatureId = @MVTSTOCKNATUREID1 ");
				requete.Append("AND C.EstLoge = 0 ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				// Same pairing of clause and parameter as in ChargerListeNotificationSynchro; the
				// parameter is added under the identical test below.
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.DegustFam));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listDegustationSynchro.Add(CreerDegustationSynchroDepuisDataReader(reader));
						}
					}
				}
				// The container lookups run only after the reader has been disposed, so a single
				// command is active on the session at any time.
				foreach (var degustation in listDegustationSynchro)
				{
					var listeContenant = ChargerListeDetailContenant(degustation.MvtStockDetailId);
					result.Merge(listeContenant);
					// result.IsSuccess reflects every merge so far. After the first failing lookup
					// no further element is added, although the loop still runs the remaining
					// lookups.
					if (result.IsSuccess && listeContenant.Value != null)
					{
						SynchroCuveElement synchroCuveElement = new SynchroCuveElement();
						synchroCuveElement.DegustationSynchro = degustation;
						synchroCuveElement.ContenantsDetails.AddRange(listeContenant.Value);
						synchroCuveElement.SocieteId = degustation.SocieteId;
						synchroCuveElement.DepotId = degustation.DepotId;
						synchroCuveElement.TypeMouvement = TypeMouvementEnum.Degustation;
						result.Value.Add(synchroCuveElement);
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		#region ChargerListeDocumentSynchro
		/// <summary>
		/// Charger la liste des doocuments d'achat à synchroniser
		/// modifié 13/03/2015 pour prendre en compte les mouvements sans document mais avec du volume et qui ont des doc detail
		/// qui spécifient les lieux de transfert
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListeDocumentSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>();
			result.Value = new List<SynchroCuveElement>();
			List<DocumentSynchro> listDocument = new List<DocumentSynchro>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("SELECT D.LotId,D.MvtStockSensId, D.SocieteId, D.CuveeId, M.Dt, D.Dt AS MvtStockDetailDate, Doc.Id AS DocId, M.Id AS MvtStockId ");
				requete.Append(", P.FamPdtId AS FamPdtId, P.Id AS PdtId, D.MillesimeId, D.Id AS MvtStockDetailId, D.ProduitId, Doc.TiersId, D.Volume , M.MvtStockNatureId ");
				requete.Append(", Doc.Dt AS DateDocument, D.DocDetailId, DocDetail.DepotOrigineId, DocDetail.DepotDestinationId, D.CondiProduitId, C.EstLoge ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND D.MvtStockId = M.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id ");
				// Document is inner-joined through MvtStockId, so lines of movements without a
				// document are never returned here.
				requete.Append("INNER JOIN GCGestCom.Document AS Doc ON D.DomaineId = Doc.DomaineId AND D.MvtStockId = Doc.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit C ON C.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				// DocDetail supplies the origin and destination depots. Because it is an inner
				// join, a line without a document detail is dropped.
				requete.Append("INNER JOIN GCGestCom.DocDetail AS DocDetail ON D.DomaineId = D.DomaineId AND DocDetail.Id = D.DocDetailId ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				requete.Append("AND Doc.TypeDocument not in (@TYPERT, @TYPEAA,@TYPEAT, @TYPEAV) ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				// Parameter numbering differs from ChargerListeNotificationSynchro: here 1 is the
				// sales nature, 2 the purchase nature and 3 the depot transfer nature, as bound
				// below.
				requete.Append("AND ((M.MvtStockNatureId = @MVTSTOCKNATUREID1 AND D.Volume >0 ) OR (M.MvtStockNatureId = @MVTSTOCKNATUREID2 AND D.Volume >0) ");
				requete.Append("OR (M.MvtStockNatureId = @MVTSTOCKNATUREID3 AND D.MvtStockSensId <> @ENTREE )) ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}
				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.DocVente));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID2", StockCst.MvtStockNatureCode.DocAchat));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID3", StockCst.MvtStockNatureCode.DocTrfDepot));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAA", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.AvoirAchat)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAT", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.RetourLivraisonAchat)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEAV", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.Avoir)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPERT", EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.RetourLivraison)));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ENTREE", StockCst.MvtStockSensCode.Entree));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listDocument.Add(CreerDocumentSynchroDepuisDataReader(reader));
						}
					}
				}
				// Containers are fetched per document line after the reader is closed. The element
				// is created before the check and is simply dropped when the lookup fails or
				// result already holds an error.
				foreach (var document in listDocument)
				{
					SynchroCuveElement synchroCuveElement = new SynchroCuveElement();
					var listeContenant = ChargerListeDetailContenant(document.MvtStockDetailId);
					result.Merge(listeContenant);
					if (result.IsSuccess && listeContenant.Value != null)
					{
						synchroCuveElement.DocumentSynchro = document;
						synchroCuveElement.ContenantsDetails.AddRange(listeContenant.Value);
						synchroCuveElement.SocieteId = document.SocieteId;
						// DepotId is always taken from the origin depot of the document detail,
						// transfers included; the destination stays available in
						// DocumentSynchro.DepotDestinationId.
						synchroCuveElement.DepotId = document.DepotOrignieId.Value;
						// The mapper parsed TypeDocument from the movement nature column, so this
						// switch maps a nature to a movement type. Any other value leaves
						// TypeMouvement untouched by the switch.
						switch (document.TypeDocument)
						{
							case TypeDocumentEnum.DocAchat:
								synchroCuveElement.TypeMouvement = TypeMouvementEnum.DocumentAchat;
								break;
							case TypeDocumentEnum.DocVente:
								synchroCuveElement.TypeMouvement = TypeMouvementEnum.DocumentVente;
								break;
							case TypeDocumentEnum.DocTransfert:
								synchroCuveElement.TypeMouvement = TypeMouvementEnum.TransfertDepot;
								break;
							default:
								break;
						}
						result.Value.Add(synchroCuveElement);
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		#region ChargerListeInventaireSynchro
		/// <summary>
		/// Charger Inventaaire à synchroniser
		/// ajouter la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListeInventaireSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>();
			result.Value = new List<SynchroCuveElement>();
			List<InventaireSynchro> listInventaire = new List<InventaireSynchro>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				// D.Volume is aliased as VolumePerte and becomes InventaireSynchro.Ecart, so the
				// inventory gap is the detail line's own volume.
				requete.Append("SELECT D.DepotId, D.SocieteId, M.Commentaire, D.CuveeId, I.Dt, D.Volume As VolumePerte, P.Id AS PdtId,D.MillesimeId, M.NrPiece ");
				requete.Append(", P.FamPdtId AS FamPdtId, D.Id AS MvtStockDetailId, I.Id AS InventaireId ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.Inventaire AS I ON D.DomaineId = I.DomaineId AND D.MvtStockId = I.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.InventaireDetail AS InvDetail ON D.DomaineId = InvDetail.DomaineId AND D.Id = InvDetail.MvtStockDetailId ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND M.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				requete.Append("AND C.EstLoge = 0 ");
				requete.Append("AND M.MvtStockNatureId = @MVTSTOCKNATUREID1 ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.Inventaire));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}

					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listInventaire.Add(CreerInventaireSynchroDepuisDataReader(reader));
						}
					}
				}
				// As in the other loaders, the lookups run after the reader is closed, and the
				// first failure stops further elements from being added.
				foreach (var inventaire in listInventaire)
				{
					SynchroCuveElement synchroCuveElement = new SynchroCuveElement();
					var listeContenant = ChargerListeDetailContenant(inventaire.MvtStockDetailId);
					result.Merge(listeContenant);
					if (result.IsSuccess && listeContenant.Value != null)
					{
						synchroCuveElement.InventaireSynchro = inventaire;
						synchroCuveElement.ContenantsDetails.AddRange(listeContenant.Value);
						synchroCuveElement.SocieteId = inventaire.SocieteId;
						synchroCuveElement.DepotId = inventaire.DepotId;
						synchroCuveElement.TypeMouvement = TypeMouvementEnum.Inventaire;
						result.Value.Add(synchroCuveElement);
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Lists the bottling details of one MiseBt with their conditioning, lot, cuvée, container
		/// code and quantity. The volume is computed in SQL as quantity times the Volume of the
		/// conditioning product: 600 units of a conditioning with volume 0.75 give 450. The mapper
		/// reads that product as a double and converts it to decimal.
		/// </summary>
		public static BusinessResult<List<MiseBouteilleDetailSynchro>> ChargerListeDetailMiseBouteille(Guid miseBtId)
		{
			var result = new BusinessResult<List<MiseBouteilleDetailSynchro>> { Value = new List<MiseBouteilleDetailSynchro>() };
			string requete = "SELECT MD.CondiProduitId, MD.LotId, MD.Quantite, P.CuveeId, MD.Id AS MiseBouteilleDetailId, MD.CodeContenant, (MD.Quantite * C.Volume) as Volume " +
							 " FROM GCGestCom.MiseBtDetail MD " +
							 " INNER JOIN GCGestCom.MiseBt M ON MD.DomaineId=M.DomaineId AND MD.MiseBtId= M.Id" +
							 " INNER JOIN GCGestCom.Produit P ON MD.DomaineId = P.DomaineId AND MD.ProduitId = P.Id " +
							 " INNER JOIN GCGestCom.Produit C ON C.DomaineId = MD.DomaineId AND C.Id = MD.CondiProduitId " +
							 " WHERE MiseBtId = @MiseBtId AND " +
							 " MD.DomaineID = @DOMAINEID ";
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				using (var command = session.CreateSqlCommand(requete))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MiseBtId", miseBtId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							result.Value.Add(CreerDetailMiseBouteilleDepuisDataReader(reader));
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		#region ChargerListeMiseEnBouteilleSynchro
		/// <summary>
		/// Charger la liste des mise en bouteille à synchroniser
		/// ajouter la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<MiseBouteilleSynchro>> ChargerListeMiseEnBouteilleSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<MiseBouteilleSynchro>> result = new BusinessResult<List<MiseBouteilleSynchro>>();
			result.Value = new List<MiseBouteilleSynchro>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();

				requete.Append("SELECT E.Volume AS VolumeEcartEmbou, D.DepotId, MVT.Id AS MvtStockId, D.SocieteId, M.CuveeId, M.Dt, P.FamPdtId AS FamPdtId ");
				// The reported Volume is the MiseBt used volume (VolUtilise), not the detail line
				// volume. The obtained product, vintage and cuvée come from the MiseBt row.
				requete.Append(", P.Id AS PdtId, D.MillesimeId, M.VolUtilise AS Volume, M.NrPiece, D.Id AS MvtStockDetailId, M.Id AS MiseBtId, M.LotId, M.ProduitObtenuId, M.MillesimeObtenuId, M.CuveeObtenueId ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.MiseBt AS M ON D.DomaineId = M.DomaineId AND D.MvtStockId = M.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS MVT ON D.DomaineId = MVT.DomaineId AND MVT.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				// The discrepancy join reuses @MVTSTOCKNATUREID1, so only discrepancy rows whose
				// motif equals the bottling nature code supply VolumeEcartEmbou. When no such row
				// exists the column is null, and the mapper passes 0 as its fallback.
				requete.Append("LEFT JOIN GCGestCom.MiseBtEcart E ON E.DomaineId = M.DomaineId AND M.Id = E.MiseBtId AND E.MiseBtMotifEcartId = @MVTSTOCKNATUREID1 ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				// Only the output (Sortie) detail line of each bottling movement is read here. The
				// other lines of the movement are gathered later as ids by
				// RecupererListeMvtStockDetailIdMiseBouteille.
				requete.Append("AND D.MvtStockSensId = @SORTIE ");
				requete.Append("AND MVT.MvtStockNatureId = @MVTSTOCKNATUREID1 ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					// RenseignerParamMiseBt must be called before ExecuteReader, and with the same
					// dateDebutSynchro, so that the optional date clause has its parameter.
					RenseignerParamMiseBt(command, dateDebutSynchro);

					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							MiseBouteilleSynchro mbSynchro = CreerMiseBouteilleSynchroDepuisDataReader(reader);
							result.Value.Add(mbSynchro);
						}
					}
				}
				// Complementary data is loaded after the reader is closed, and its errors are
				// merged into result, so any failure there prevents Complete.
				result.Merge(ChargerInfosComplementairesListeMiseEnBouteilleSynchro(result.Value));
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// For each bottling, runs up to seven further queries: liqueur volume, lees discrepancy,
		/// bottling details, all detail ids of the movement, containers of the output line, and
		/// then the liqueur line and its containers. The objects in the list are filled in place,
		/// and the returned result only carries the merged errors.
		/// </summary>
		private static BusinessResult ChargerInfosComplementairesListeMiseEnBouteilleSynchro(List<MiseBouteilleSynchro> listeMiseBouteilleSynchro)
		{
			BusinessResult result = new BusinessResult();
			foreach (MiseBouteilleSynchro mbSynchro in listeMiseBouteilleSynchro)
			{
				BusinessResult<double> resultVolumeLiqueur = RecupererVolumeLiqueurMiseBt(mbSynchro.MiseBtId);
				result.Merge(resultVolumeLiqueur);
				// The liqueur sum arrives as a double and is converted to decimal for
				// VolumeLiqueur. It is assigned whatever the query outcome, and
				// RecupererVolumeLiqueurMiseBt starts its value at 0.
				mbSynchro.VolumeLiqueur = Convert.ToDecimal(resultVolumeLiqueur.Value);

				BusinessResult<decimal> resultEcartLies = RecupererEcartLiesMiseBt(mbSynchro.MiseBtId);
				result.Merge(resultEcartLies);
				mbSynchro.VolumeEcartLies = resultEcartLies.Value;

				BusinessResult<List<MiseBouteilleDetailSynchro>> resultMiseBouteilleDetail = ChargerListeDetailMiseBouteille(mbSynchro.MiseBtId);
				result.Merge(resultMiseBouteilleDetail);
				// This test reads the accumulated result. Once any earlier query or bottling has
				// failed, details are no longer added for this or any later bottling.
				if (result.IsSuccess)
				{
					if (resultMiseBouteilleDetail.Value != null)
						mbSynchro.MiseBouteilleDetailSynchro.AddRange(resultMiseBouteilleDetail.Value);
				}
				else
				{
					result.Merge(resultMiseBouteilleDetail);
				}

				// This result is merged only when it fails, and its ids are added when it
				// succeeds. The ids cover every detail line of the bottling movement, whatever its
				// direction.
				BusinessResult<List<Guid>> resultMvtDetailIdMiseBouteille = RecupererListeMvtStockDetailIdMiseBouteille(mbSynchro.MvtStockId);
				if (resultMvtDetailIdMiseBouteille.IsSuccess)
				{
					if (resultMvtDetailIdMiseBouteille.Value != null)
						mbSynchro.ListeMvtStockDetailId.AddRange(resultMvtDetailIdMiseBouteille.Value);
				}
				else
				{
					result.Merge(resultMvtDetailIdMiseBouteille);
				}

				// These containers are those of the bottling output line itself; the liqueur
				// line's containers are kept apart in ContenantsLiqueurId below.
				BusinessResult<List<Guid>> resultContenantIdMiseBouteille = RecupererListeContenantsIdMiseBouteille(mbSynchro.MvtStockDetailId);
				result.Merge(resultContenantIdMiseBouteille);
				if (resultContenantIdMiseBouteille.IsSuccess)
				{
					if (resultContenantIdMiseBouteille.Value != null)
						mbSynchro.ContenantsId.AddRange(resultContenantIdMiseBouteille.Value);
				}

				// The liqueur line is the detail of the same movement whose product has the LIQTI
				// derived product. Its containers are looked up only when that search succeeded.
				BusinessResult<Guid> resultMvtDetailIdLiqueurMiseBouteille = RecupererMvtStockDetailLiqueurIdMiseBouteille(mbSynchro.MvtStockId);
				result.Merge(resultMvtDetailIdLiqueurMiseBouteille);
				if (resultMvtDetailIdLiqueurMiseBouteille.IsSuccess)
				{
					BusinessResult<List<Guid>> resultContenantIdLiqueurMiseBouteille = RecupererListeContenantsIdMiseBouteille(resultMvtDetailIdLiqueurMiseBouteille.Value);
					result.Merge(resultContenantIdLiqueurMiseBouteille);
					if (resultContenantIdLiqueurMiseBouteille.IsSuccess)
					{
						if (resultContenantIdLiqueurMiseBouteille.Value != null)
							mbSynchro.ContenantsLiqueurId.AddRange(resultContenantIdLiqueurMiseBouteille.Value);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sums the Quantite of the tirage details of type Liqueur for one bottling. Without GROUP
		/// BY, SUM returns exactly one row, which holds null when no detail matches; 0 is passed as
		/// the fallback for that case, and the value already starts at 0.
		/// </summary>
		private static BusinessResult<double> RecupererVolumeLiqueurMiseBt(Guid miseBtId)
		{
			BusinessResult<double> result = new BusinessResult<double>();
			result.Value = 0;
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "SELECT SUM(Quantite) as Quantite FROM GCGestCom.MiseBtTirageDetail "+
								 "WHERE MiseBtId = @MiseBtId AND DomaineId = @DOMAINEID AND Type= @TYPE";
				using (var command = session.CreateSqlCommand(requete))
				{
					RenseignerParamRecupererVolumeLiqueurMiseBt(command, miseBtId);
					using (var reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							result.Value = DataReaderHelper.GetValue<double>(reader, "Quantite", 0);
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Binds the liqueur type code, the bottling id and the domain. The domain is taken from
		/// GCService.RenvoyerDomaine, while most queries here use CVInfos.RenvoyerDomaineId.
		/// </summary>
		private static void RenseignerParamRecupererVolumeLiqueurMiseBt(DataAccessCommand command, Guid miseBtId)
		{
			command.SetParam("TYPE", EnumHelper.GetDataValue(TypeAdditionEnum.Liqueur));
			command.SetParam("MiseBtId", miseBtId);
			command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
		}

		/// <summary>
		/// Binds the parameters of the ChargerListeMiseEnBouteilleSynchro query. The date parameter
		/// is added only when a start date is given, the same test that adds the date clause there.
		/// </summary>
		private static void RenseignerParamMiseBt(DataAccessCommand command, DateTime? dateDebutSynchro)
		{

			command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
			command.Parameters.Add(SqlParameterHelper.GetParameter("@SORTIE", StockCst.MvtStockSensCode.Sortie));
			command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.MiseEnBouteille));
			command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
			if (dateDebutSynchro.HasValue)
			{
				command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
			}
		}

		/// <summary>
		/// Returns the volume of the discrepancy with motif LIES for one bottling, or 0 when there
		/// is none. Because the WHERE clause tests ECART columns, a bottling without such a
		/// discrepancy yields no row at all rather than a row of nulls. If several rows match, the
		/// loop keeps the last one read.
		/// </summary>
		private static BusinessResult<decimal> RecupererEcartLiesMiseBt(Guid miseBtId)
		{
			BusinessResult<decimal> result = new BusinessResult<decimal>();
			result.Value = 0;
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "SELECT ECART.Volume " +
				" FROM GCGestCom.MiseBt M " +
				" LEFT JOIN GCGestCom.MiseBtEcart AS ECART ON M.DomaineId = ECART.DomaineId AND M.Id = ECART.MiseBtId" +
				"  WHERE M.Id = @MiseBtId AND " +
				" M.DomaineId = @DOMAINEID " +
				" AND ECART.DomaineId = @DOMAINEID AND ECART.MiseBtMotifEcartId = @LIES ";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@LIES", "LIES"));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MiseBtId", miseBtId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							result.Value = DataReaderHelper.GetValue<decimal>(reader, "Volume");
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Returns the ids of all detail lines of one stock movement, in both directions. The list
		/// is assigned inside the reader block, so a movement without lines gives an empty list.
		/// Guid.Empty is passed as the fallback for a null id.
		/// </summary>
		private static BusinessResult<List<Guid>> RecupererListeMvtStockDetailIdMiseBouteille(Guid mvtStockId)
		{
			BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
			List<Guid> listMvtDetailId = new List<Guid>();
			string requete = "SELECT D.Id " +
							 "from GCGestCom.MvtStockDetail D " +
							 "INNER JOIN GCGestCom.MvtStock M ON D.DomaineId = M.DomaineId AND D.MvtStockId = M.Id " +
							 " WHERE MvtStockId = @MvtStockId AND " +
							 " D.DomaineId = @DOMAINEID ";
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				using (var command = session.CreateSqlCommand(requete))
				{
					RenseignerParamListeMvtStockDetailIdMiseBouteille(command, mvtStockId);
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listMvtDetailId.Add(DataReaderHelper.GetValue<Guid>(reader, "Id", Guid.Empty));
						}
						result.Value = listMvtDetailId;
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Binds the movement id and the domain for RecupererListeMvtStockDetailIdMiseBouteille.
		/// </summary>
		private static void RenseignerParamListeMvtStockDetailIdMiseBouteille(DataAccessCommand command, Guid mvtStockId)
		{
			command.Parameters.Add(SqlParameterHelper.GetParameter("@MvtStockId", mvtStockId));
			command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
		}

		/// <summary>
		/// Finds the detail line of a stock movement whose product has the LIQTI derived product.
		/// Only the first row read is used, and the query has no ORDER BY, so with several such
		/// lines which one is returned is not fixed.
		/// </summary>
		private static BusinessResult<Guid> RecupererMvtStockDetailLiqueurIdMiseBouteille(Guid mvtStockId)
		{
			BusinessResult<Guid> result = new BusinessResult<Guid>();
			string requete = "SELECT D.Id " +
							 "from GCGestCom.MvtStockDetail D " +
							 "INNER JOIN GCGestCom.MvtStock M ON D.DomaineId = M.DomaineId AND D.MvtStockId = M.Id " +
							 " INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id " +
							 " WHERE MvtStockId = @MvtStockId AND " +
							 " P.ProduitDeriveId =@LIQTI AND " +
							 " D.DomaineId = @DOMAINEID ";
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				using (var command = session.CreateSqlCommand(requete))
				{
					RenseignerParamListeMvtStockDetailLiqueurMiseBouteille(command, mvtStockId);
					using (var reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							result.Value = DataReaderHelper.GetValue<Guid>(reader, "Id", Guid.Empty);
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Binds the movement id, the LIQTI code and the domain for the liqueur line query.
		/// </summary>
		private static void RenseignerParamListeMvtStockDetailLiqueurMiseBouteille(DataAccessCommand command, Guid mvtStockId)
		{
			command.SetParam("MvtStockId", mvtStockId);
			command.SetParam("LIQTI", ProduitCst.IdentifiantProduitDeriveCst.LIQTI);
			command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId());
		}

		/// <summary>
		/// Returns only the container ids linked to a detail line, without volumes, unlike
		/// ChargerListeDetailContenant. The list is empty when the line has no container.
		/// </summary>
		private static BusinessResult<List<Guid>> RecupererListeContenantsIdMiseBouteille(Guid mvtStockDetailId)
		{
			BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
			List<Guid> listContenantsId = new List<Guid>();
			string requete = "SELECT ContenantId " +
							 "from Cuverie.MvtStockDetailContenant " +
							 " WHERE MvtStockDetailId = @MvtStockDetailId AND " +
							 " DomaineID = @DOMAINEID ";
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				using (var command = session.CreateSqlCommand(requete))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MvtStockDetailId", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listContenantsId.Add(DataReaderHelper.GetValue<Guid>(reader, "ContenantId", Guid.Empty));
						}
						result.Value = listContenantsId;
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		#region ChargerListePertesSynchro
		/// <summary>
		/// Charger la liste des pertes à synchroniser
		/// ajouter la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListePertesSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>();
			result.Value = new List<SynchroCuveElement>();
			List<PerteSynchro> listPerteSynchro = new List<PerteSynchro>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("SELECT D.DepotId, D.SocieteId, Pe.Commentaire, D.CuveeId, Pe.Dt, P.Id AS PdtId, P.FamPdtId AS FamPdtId, D.MillesimeId ");
				requete.Append(", MVT.NrPiece, P.Id, Pe.TypePerteId, D.Volume, D.Id AS MvtStockDetailId, Pe.Id AS PerteId ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.Perte AS Pe ON D.DomaineId = Pe.DomaineId AND D.MvtStockId = Pe.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS MVT ON D.DomaineId = MVT.DomaineId AND MVT.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = D.DomaineId AND D.ProduitId = P.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				requete.Append("AND C.EstLoge = 0 ");
				requete.Append("AND Pe.TypePerteId <> @TYPEPERTEID ");
				requete.Append("AND MVT.MvtStockNatureId = @MVTSTOCKNATUREID1 ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					// @TYPEPERTEID is bound from the same constant as in the notification query,
					// which keeps the two loss filters complementary.
					command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPERTEID", StockCst.MvtStockNatureCode.PerteLies));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.Perte));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}

					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listPerteSynchro.Add(CreerPerteSynchroDepuisDataReader(reader));
						}
					}
				}
				// As in the tasting loader, the first failed container lookup stops further
				// elements from being added, while the loop still runs.
				foreach (var perte in listPerteSynchro)
				{
					SynchroCuveElement synchroCuveElement = new SynchroCuveElement();
					var listeContenant = ChargerListeDetailContenant(perte.MvtStockDetailId);
					result.Merge(listeContenant);
					if (result.IsSuccess && listeContenant.Value != null)
					{
						synchroCuveElement.PerteSynchro = perte;
						synchroCuveElement.ContenantsDetails.AddRange(listeContenant.Value);
						synchroCuveElement.SocieteId = perte.SocieteId;
						synchroCuveElement.DepotId = perte.DepotId;
						synchroCuveElement.TypeMouvement = TypeMouvementEnum.Perte;
						result.Value.Add(synchroCuveElement);
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		#region ChargerListeTravailAFaconSynchro
		/// <summary>
		/// Charger la liste des travaux à façon à synchroniser
		/// ajouter la date de debut de synchro
		/// la prestation de lautre cote de la liason avec le tiers
		/// on recupère actuellement le type de prestaiton cependant il faudra avoir la prestation
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListeTravailAFaconSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>
			{
				Value = new List<SynchroCuveElement>()
			};
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				List<TravailAFaconSynchro> listTravailAFacon = new List<TravailAFaconSynchro>();


				// Commun.RenvoyerLibelle turns the prestation's resource id into a label, using
				// the country and language parameters bound below from the client settings.
				requete.Append("SELECT Prestation= Commun.RenvoyerLibelle(Prest.ResourceId,@PAYSID, @LANGUEID),D.LotId, P.CondiProduitId, D.DepotId, D.SocieteId ");
				requete.Append(", T.TypeMvtTravailAFaconId, T.Commentaire, D.CuveeId, T.Dt, P.Id AS PdtId, D.MillesimeId, M.NrPiece, P.FamPdtId AS FamPdtId ");
                requete.Append(", D.Volume, D.Id AS MvtStockDetailId, T.Id AS TravailId, T.TiersId, C.EstLoge, T.PrestationId ");
				requete.Append("FROM GCGestCom.MvtStockDetail AS D ");
				requete.Append("INNER JOIN GCGestCom.TravailAFacon AS T ON D.DomaineId = T.DomaineId AND D.MvtStockId = T.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Prestation AS Prest ON T.PrestationId = Prest.Id ");
				requete.Append("INNER JOIN GCGestCom.MvtStock AS M ON D.DomaineId = M.DomaineId AND M.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit AS P ON D.DomaineId = P.DomaineId AND  D.ProduitId = P.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit C ON D.DomaineId = D.DomaineId AND C.Id = D.CondiProduitId ");
				requete.Append("WHERE D.EtatSynchronisationId = @ETATSYNC ");
				requete.Append("AND M.MvtStockNatureId = @MVTSTOCKNATUREID1 ");
				requete.Append("AND D.DomaineID = @DOMAINEID ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				requete.Append("ORDER BY D.Dt");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNC", StockCst.EtatSynchroMvtStock.ASync));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKNATUREID1", StockCst.MvtStockNatureCode.TravailAFacon));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
					if (dateDebutSynchro.HasValue)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@DATEDEBUTSYNCHRO", dateDebutSynchro));
					}
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// PrestationId is read as a string and compared with
							// OrdinalIgnoreCase, so ids that differ only in letter case still
							// match.
							if (string.Equals(DataReaderHelper.GetStringValue(reader, "PrestationId"), StockCst.TypePrestation.PrestationTiers, StringComparison.OrdinalIgnoreCase))
							{
								int numeroTypeMvt = DataReaderHelper.GetValue<int>(reader, "NrPiece");
								// The skipped line is not updated here, so it keeps its pending
								// state and is reported again by the next run.
								result.AddWarning(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, "Le travail à façon n° {0} avec prestation pour un tiers ne sera pas synchronisé", numeroTypeMvt);
							}
							else
							{
								listTravailAFacon.Add(CreerTravailAFaconSynchroDepuisDataReader(reader));
							}
						}
					}
				}
				// Only the rows not skipped above reach this loop; they follow the same container
				// lookup and failure rule as the other loaders.
				foreach (var travailAFacon in listTravailAFacon)
				{
					SynchroCuveElement synchroCuveElement = new SynchroCuveElement();
					var listeContenant = ChargerListeDetailContenant(travailAFacon.MvtStockDetailId);
					result.Merge(listeContenant);
					if (result.IsSuccess && listeContenant.Value != null)
					{
						synchroCuveElement.TravailAFaconSynchro = travailAFacon;
						synchroCuveElement.ContenantsDetails.AddRange(listeContenant.Value);
						synchroCuveElement.SocieteId = travailAFacon.SocieteId;
						synchroCuveElement.DepotId = travailAFacon.DepotId;
						synchroCuveElement.TypeMouvement = TypeMouvementEnum.TravailAFacon;
						result.Value.Add(synchroCuveElement);
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion
		#region ChargerListeCoupageSynchro
		/// <summary>
		/// creer la liste des Coupage à synchroniser
		/// </summary>
		/// <returns></returns>
		public static BusinessResult<List<SynchroCuveElement>> ChargerListeCoupageSynchro(DateTime? dateDebutSynchro)
		{
			BusinessResult<List<SynchroCuveElement>> result = new BusinessResult<List<SynchroCuveElement>>
			{
				Value = new List<SynchroCuveElement>()
			};
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();

				// C.Id is the Coupage id. It is read into CoupageSynchro.Id and used as the key of
				// the detail query.
				requete.Append("SELECT V.EstMillesime, D.Id AS MvtStockDetailId, C.Id, P.FamPdtId, F.VinAlcId, D.MillesimeId,D.ProduitId,D.CuveeId,D.LotId, M.NrPiece, M.Dt, D.Volume, D.SocieteId, D.DepotId ");
				requete.Append("FROM GCGestCom.MvtStockDetail D ");
				requete.Append("INNER JOIN GCGestCom.MvtStock M ON M.DomaineId = D.DomaineId AND M.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Coupage C ON C.DomaineId = M.DomaineId AND C.MvtStockId = M.Id ");
				requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = D.DomaineId AND P.Id = D.ProduitId ");
				requete.Append("INNER JOIN GCGestCom.FamPdt F ON P.DomaineId = F.DomaineId AND P.FamPdtId = F.Id ");
				requete.Append("INNER JOIN GCComptaMat.VinAlc V ON F.DomaineId = V.DomaineId AND F.VinAlcId = V.Id ");
				// Unlike the other loaders there is no ORDER BY, so the elements are not sorted by
				// date, and the domain comes from GCService.RenvoyerDomaine.
				requete.Append("WHERE D.DomaineId= @DOMAINEID AND D.EtatSynchronisationId =@ASYNC AND M.MvtStockNatureId =@COUPA AND D.MvtStockSensId = @ENTREE ");
				if (dateDebutSynchro.HasValue)
				{
					requete.Append("AND D.Dt >= @DATEDEBUTSYNCHRO ");
				}

				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("ASYNC", StockCst.EtatSynchroMvtStock.ASync);
					command.SetParam("COUPA", StockCst.MvtStockNatureCode.Coupage);
					command.SetParam("ENTREE", StockCst.MvtStockSensCode.Entree);
					if (dateDebutSynchro.HasValue)
					{
						command.SetParam("DATEDEBUTSYNCHRO", dateDebutSynchro);
					}

					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							var synchroCuveElement = new SynchroCuveElement();
							var coupageSynchro = CreerCoupageSynchroDepuisDataReader(reader);
							synchroCuveElement.CoupageSynchro = coupageSynchro;
							synchroCuveElement.SocieteId = coupageSynchro.SocieteId;
							synchroCuveElement.DepotId = coupageSynchro.DepotId;
							synchroCuveElement.TypeMouvement = TypeMouvementEnum.Coupage;
							// The element is marked as an entry, matching the MvtStockSensId
							// filter of the query.
							synchroCuveElement.EntreSortie = EntreeSortieEnum.Entree;
							result.Value.Add(synchroCuveElement);
						}
					}
				}
				// The loop walks result.Value itself. It only adds to each element's own
				// collections, never to the list, so the list is not modified during enumeration.
				foreach (var coupageSynchronisation in result.Value)
				{
					var listeContenant = ChargerListeCoupageDetailSynchro(coupageSynchronisation.CoupageSynchro.Id);
					result.Merge(listeContenant);
					if (result.IsSuccess && listeContenant.Value != null)
					{
						coupageSynchronisation.ContenantsDetails.AddRange(listeContenant.Value);
						// The entry line id goes first, then one id per row of the detail query. A
						// detail line with two containers therefore appears twice.
						coupageSynchronisation.CoupageSynchro.ListeMvtStockDetailId.Add(coupageSynchronisation.CoupageSynchro.MvtStockDetailId);
						foreach (var dtail in listeContenant.Value)
						{
							coupageSynchronisation.CoupageSynchro.ListeMvtStockDetailId.Add(dtail.MvtStockDetailId);
						}
					}
					else
					{
						// On the first failure the method returns at once with the elements built
						// so far, without calling Complete on the session.
						return result;
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Returns the output (Sortie) lines of one Coupage with vintage, VinAlcId, volume and
		/// container. The container table is left-joined, so a line without a container still
		/// appears, with ContenantId falling back to Guid.Empty, and a line with several containers
		/// appears once per container. The list is assigned to Value only on success; otherwise
		/// Value keeps its initial empty list.
		/// </summary>
		private static BusinessResult<List<MvtStockDetailContenant>> ChargerListeCoupageDetailSynchro(Guid coupageId)
		{
			BusinessResult<List<MvtStockDetailContenant>> result = new BusinessResult<List<MvtStockDetailContenant>>
			{
				Value = new List<MvtStockDetailContenant>()
			};
			List<MvtStockDetailContenant> listCoupage = new List<MvtStockDetailContenant>();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("SELECT D.MillesimeId, F.VinAlcId, D.Volume, Con.ContenantId,D.Id AS MvtStockDetailId ");
				requete.Append("FROM GCGestCom.Coupage C ");
				requete.Append("INNER JOIN GCGestCom.MvtStock M ON C.DomaineId = M.DomaineId AND C.MvtStockId = M.Id ");
				requete.Append("INNER JOIN GCGestCom.MvtStockDetail D ON M.DomaineId = D.DomaineId AND M.Id = D.MvtStockId ");
				requete.Append("INNER JOIN GCGestCom.Produit P ON D.DomaineId = P.DomaineId AND D.ProduitId = P.Id ");
				requete.Append("INNER JOIN GCGestCom.FamPdt F ON P.DomaineId = F.DomaineId AND P.FamPdtId = F.Id ");
				requete.Append("LEFT JOIN Cuverie.MvtStockDetailContenant Con ON D.DomaineId = Con.DomaineId AND D.Id = Con.MvtStockDetailId ");
				requete.Append("WHERE C.DomaineId = @DOMAINEID AND C.Id = @COUPAGEID AND D.MvtStockSensId = @SORTIE ");

				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
					command.SetParam("COUPAGEID", coupageId);
					command.SetParam("SORTIE", StockCst.MvtStockSensCode.Sortie);
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							var coupageSynchroDetail = CreerDetailContenantCoupageDepuisDataReader(reader);
							listCoupage.Add(coupageSynchroDetail);
						}
					}
				}
				if (result.IsSuccess)
				{
					result.Value = listCoupage;
					session.Complete();
				}
			};

			return result;
		}

		/// <summary>
		/// Applies one decision to every line of a blend through ValiderIgnorerMouvement: Sync when
		/// the element's ActionSynchro is Synchroniser, NSync for any other action. Each update
		/// runs in its own session, so lines updated before a failure keep their new state. The
		/// test at the top of the loop stops the walk right after the first failed update.
		/// </summary>
		internal static BusinessResult ValiderIgnorerMouvementCoupage(SynchroCuveElement synchroCuveElement)
		{
			BusinessResult result = new BusinessResult();
			bool valider = false;
			if (synchroCuveElement.ActionSynchro == ActionSynchroEnum.Synchroniser)
			{
				valider = true;
			}
			foreach (Guid mvtStockDetailId in synchroCuveElement.CoupageSynchro.ListeMvtStockDetailId)
			{
				if (!result.IsSuccess)
					return result;
				result.Merge(SynchronisationERPDAL.ValiderIgnorerMouvement(mvtStockDetailId, valider));
			}
			return result;
		}

		/// <summary>
		/// Inserts a link between a detail line and a contenu with a signed volume. The volume is
		/// negated when entree is true and kept as given otherwise, so an entry of 12.5 is stored
		/// as -12.5 and an exit of 12.5 as 12.5.
		/// </summary>
		public static BusinessResult EnregistrerMvtStockDetailContenu(Guid mvtStockDetailId, Guid contenuId, decimal volume, bool entree)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "INSERT INTO Cuverie.MvtStockDetailContenu " +
								 " (DomaineId, ContenuId, MvtStockDetailId, Volume ) " +
								 "VALUES " +
								 " (@DOMAINEID, @CONTENUID, @MVTSTOCKDETAILID, @VOLUME)";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENUID", contenuId));
					if (entree)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@VOLUME", -volume));

					}
					else
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@VOLUME", volume));
					}
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Wraps the three values in a MvtStockMetierDetailContenant and passes it to
		/// AjouterMvtStockMetierDetailContenant, whose own session performs the insert; a null
		/// volume ends up stored as 0.
		/// </summary>
		internal static BusinessResult EnregistrerMvtStockMetierDetailContenant(Guid mvtStockMetierDetailId, decimal? volume, Guid contenantId)
		{
			BusinessResult result = new BusinessResult();
			MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant();
			mvtStockMetierDetailContenant.MvtStockMetierDetailId = mvtStockMetierDetailId;
			mvtStockMetierDetailContenant.ContenantId = contenantId;
			mvtStockMetierDetailContenant.Volume = volume;
			result.Merge(AjouterMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
			return result;
		}

		/// <summary>
		/// Finds the business-movement detail tied to a bottling output line. The query walks from
		/// the stock detail back through its movement and the MiseBt to the MiseBt details, whose
		/// Id the MvtStockMetierDetail row shares. Only the first row read is taken. When no row
		/// matches, Value keeps the new Guid assigned at the start.
		/// </summary>
		internal static BusinessResult<Guid> RecupererMvtStockMetierDetailIdMiseBouteille(Guid mvtStockDetailId)
		{
			BusinessResult<Guid> result = new BusinessResult<Guid>();
			result.Value = Guid.NewGuid();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("select MvtMetierDetail.Id from GCGestCom.MvtStockMetierDetail MvtMetierDetail ");
				requete.Append("inner join GCGestCom.MiseBtDetail MiseDetail on MvtMetierDetail.DomaineId = MiseDetail.DomaineId AND MvtMetierDetail.Id = MiseDetail.Id ");
				requete.Append("inner join GCGestCom.MiseBt Mise ON MiseDetail.DomaineId =Mise.DomaineId AND MiseDetail.MiseBtId = Mise.Id ");
				requete.Append("inner join GCGestCom.MvtStock MvtStock on Mise.DomaineId =MvtStock.DomaineId AND  Mise.MvtStockId = MvtStock.Id ");
				requete.Append("inner join GCGestCom.MvtStockDetail MvtStockDetail On MvtStock.DomaineId = MvtStockDetail.DomaineId AND MvtStock.Id = MvtStockDetail.MvtStockId ");
				requete.Append("where MvtStockDetail.DomaineId = @DOMAINEID AND MvtStockDetail.MvtStockSensId =@SENS AND MvtStockDetail.Id=@MVTSTOCKDETAILID ");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter("@SENS", StockCst.MvtStockSensCode.Sortie));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					using (var reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							result.Value = DataReaderHelper.GetValue<Guid>(reader, "Id", Guid.Empty);
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// enregistrer additif mise en bouteille detail
		/// </summary>
		/// <param name="mvtStockMetierDetailContenant"></param>
		/// <returns></returns>
		public static BusinessResult AjouterMvtStockMetierDetailContenant(MvtStockMetierDetailContenant mvtStockMetierDetailContenant)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				using (var command = session.CreateSqlCommand("INSERT INTO GCGestCom.MvtStockMetierDetailContenant (MvtStockMetierDetailId, ContenantId, DomaineId, Volume) VALUES (@MvtStockMetierDetailId, @ContenantId, @DOMAINEID, @Volume)"))
				{
					// A null volume is stored as 0, so the Volume column always receives a number.
					decimal Vol;
					if (mvtStockMetierDetailContenant.Volume == null)
					{
						Vol = 0;
					}
					else
					{
						Vol = mvtStockMetierDetailContenant.Volume.Value;
					}

					command.Parameters.Add(SqlParameterHelper.GetParameter("@MvtStockMetierDetailId", mvtStockMetierDetailContenant.MvtStockMetierDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ContenantId", mvtStockMetierDetailContenant.ContenantId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@Volume", Vol));
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.ExecuteNonQuery();
					command.Parameters.Clear();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Deletes every container row of one business-movement detail in the current domain; when
		/// none exist, the delete affects no row.
		/// </summary>
		internal static BusinessResult EffacerEnregistrementMvtStockMetierDetailContenant(Guid mvtStockMetierDetailId)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "DELETE FROM GCGestCom.MvtStockMetierDetailContenant " +
								 " WHERE (DomaineId=@DOMAINEID) " +
								 " AND (MvtStockMetierDetailId = @MVTSTOCKMETIERDETAILID) ";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKMETIERDETAILID", mvtStockMetierDetailId));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Picks the detail line id from the sub-object that matches the element's TypeMouvement;
		/// the three document types share DocumentSynchro. For a type not listed, the id passed in
		/// is returned unchanged, so the argument acts as the fallback. The sub-object for the
		/// matched type must not be null, or reading its id throws.
		/// </summary>
		internal static Guid RecupererMvtStockDetailId(Guid mvtStockDetailId, SynchroCuveElement synchroCuveElement)
		{
			switch (synchroCuveElement.TypeMouvement)
			{
				case TypeMouvementEnum.Inventaire:
					mvtStockDetailId = synchroCuveElement.InventaireSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.Degustation:
					mvtStockDetailId = synchroCuveElement.DegustationSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.DocumentAchat:
				case TypeMouvementEnum.DocumentVente:
				case TypeMouvementEnum.TransfertDepot:
					mvtStockDetailId = synchroCuveElement.DocumentSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.Perte:
					mvtStockDetailId = synchroCuveElement.PerteSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.MiseBt:
					mvtStockDetailId = synchroCuveElement.MiseBouteilleSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.TravailAFacon:
					mvtStockDetailId = synchroCuveElement.TravailAFaconSynchro.MvtStockDetailId;
					break;
				case TypeMouvementEnum.Coupage:
					mvtStockDetailId = synchroCuveElement.CoupageSynchro.MvtStockDetailId;
					break;
				default:
					break;
			}
			return mvtStockDetailId;
		}
		/// <summary>
		/// Inserts one container link with the volume exactly as given. Unlike
		/// EnregistrerMvtStockDetailContenant, no sign change depends on the direction.
		/// </summary>
		internal static BusinessResult EnregistrerMvtStockContenant(Guid contenantId, Guid mvtStockDetailId, decimal volume)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "INSERT INTO Cuverie.MvtStockDetailContenant " +
								 " (DomaineId, MvtStockDetailId, ContenantId, Volume ) " +
								 "VALUES " +
								 " (@DOMAINEID, @MVTSTOCKDETAILID, @CONTENANTID, @VOLUME)";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", contenantId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@VOLUME", volume));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#region EnregistrerNotification
		/// <summary>
		/// Enregistrer la notification de synchronisation
		/// </summary>
		/// <param name="mvtStockDetailId"></param>
		/// <returns></returns>
		public static BusinessResult EnregistrerNotification(Guid mvtStockDetailId)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = " UPDATE GCGestCom.MvtStockDetail " +
				" SET " +
				" EtatSynchronisationId = @ETATSYNCHROID " +
				" WHERE " +
				" DomaineId = @DOMAINEID AND " +
				" Id = @MVTSTOCKDETAILID";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCHROID", StockCst.EtatSynchroMvtStock.NSync));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion
		#region RecupereCoupleInterventionIdMvtIdASupprimer
		/// <summary>
		/// Maps each intervention id to a movement id for EntreeStock rows that no longer point to
		/// a stock detail line. These are the very rows that
		/// SupprimerAncienEnregistrementSuiteModificationOuSuppression deletes, so the couples must
		/// be read before that delete runs, or the map comes back empty. Value is set only on
		/// success.
		/// </summary>
		public static BusinessResult<Dictionary<Guid, Guid>> RecupereCoupleInterventionIdMvtIdASupprimer()
		{
			BusinessResult<Dictionary<Guid, Guid>> result = new BusinessResult<Dictionary<Guid, Guid>>();
			Dictionary<Guid, Guid> RetourInfos = new Dictionary<Guid, Guid>();
			using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("select M.Id,M.InterventionId from Cuverie.EntreeStock E ");
				requete.Append("INNER JOIN Cuverie.Mvt M ON E.DomaineId = M.DomaineId AND E.MvtId = M.Id ");
				requete.Append("WHERE E.DomaineId = @DOMAINEID AND E.MvtStockDetailId is null ");

				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// Only the first movement read is kept for a given InterventionId.
							Guid interventionId = DataReaderHelper.GetGuidValue(reader, "InterventionId");
							if (!RetourInfos.ContainsKey(interventionId))
								RetourInfos.Add(interventionId, DataReaderHelper.GetGuidValue(reader, "Id"));
						}
					}
				}
				if (result.IsSuccess)
					session.Complete();
			}
			if (result.IsSuccess)
				result.Value = RetourInfos;
			return result;
		}
		#endregion

		/// <summary>
		/// Turns the flags of paramSynchro into the nature codes used by
		/// ExisterMouvementsASynchroniser, one code per flag that is set. With every flag off, the
		/// list still holds MiseEnBouteille, so the existence check never runs with an empty table.
		/// </summary>
		private static List<string> RecupererListeNatureMouvementASynchroniser(ParamSynchro paramSynchro)
		{
			List<string> listeRetour = new List<string>();
			if (paramSynchro.DegustationASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.DegustFam);
			}
			if (paramSynchro.DocumentAchatASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.DocAchat);
			}
			if (paramSynchro.DocumentVenteASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.DocVente);
			}
			if (paramSynchro.InventaireASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.Inventaire);
			}
			if (paramSynchro.TransfertDepotASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.DocTrfDepot);
			}
			if (paramSynchro.TravailFaconASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.TravailAFacon);
			}
			if (paramSynchro.PerteASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.Perte);
			}
			if (paramSynchro.CoupageASynchroniser)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.Coupage);
			}
			// Bottling is added whatever the flags.
			listeRetour.Add(StockCst.MvtStockNatureCode.MiseEnBouteille);
			// None of these seven natures has a dedicated loader in this class, so they reach the
			// caller only through ChargerListeNotificationSynchro. They therefore count only when
			// notifications are shown.
			if (paramSynchro.VoirNotifications)
			{
				listeRetour.Add(StockCst.MvtStockNatureCode.Fabrication);
				listeRetour.Add(StockCst.MvtStockNatureCode.MvtDivers);
				listeRetour.Add(StockCst.MvtStockNatureCode.DecondiBt);
				listeRetour.Add(StockCst.MvtStockNatureCode.MvtCuvee);
				listeRetour.Add(StockCst.MvtStockNatureCode.Habillage);
				listeRetour.Add(StockCst.MvtStockNatureCode.DeclassementRepli);
				listeRetour.Add(StockCst.MvtStockNatureCode.Mutage);
			}
			return listeRetour;
		}

		/// <summary>
		/// Sets one detail line to Sync when valider is true and to NSync otherwise; either state
		/// takes the line out of the pending set read by the loaders. An id that matches no line
		/// updates nothing and raises no error from the UPDATE itself.
		/// </summary>
		internal static BusinessResult ValiderIgnorerMouvement(Guid mvtStockDetailId, bool valider)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = " UPDATE GCGestCom.MvtStockDetail " +
				" SET " +
				" EtatSynchronisationId = @ETATSYNCHROID " +
				" WHERE " +
				" DomaineId = @DOMAINEID AND " +
				" Id = @MVTSTOCKDETAILID";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					if (valider)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCHROID", StockCst.EtatSynchroMvtStock.Sync));
					}
					else
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@ETATSYNCHROID", StockCst.EtatSynchroMvtStock.NSync));
					}
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Inserts the container link described by the object. As in
		/// EnregistrerMvtStockDetailContenu, entree negates the volume, so an entry of 20 is stored
		/// as -20 and an exit of 20 as 20.
		/// </summary>
		internal static BusinessResult EnregistrerMvtStockDetailContenant(MvtStockDetailContenant mvtStockDetailContenant, bool entree)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "INSERT INTO Cuverie.MvtStockDetailContenant " +
								 " (DomaineId, MvtStockDetailId, ContenantId, Volume ) " +
								 "VALUES " +
								 " (@DOMAINEID, @MVTSTOCKDETAILID, @CONTENANTID, @VOLUME)";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailContenant.MvtStockDetailId));
					command.Parameters.Add(SqlParameterHelper.GetParameter("@CONTENANTID", mvtStockDetailContenant.ContenantId));
					if (entree)
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@VOLUME", -mvtStockDetailContenant.Volume));

					}
					else
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter("@VOLUME", mvtStockDetailContenant.Volume));
					}
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Deletes all container links of a detail line in the current domain. These are the rows
		/// ChargerListeDetailContenant reads, so a later read for that line returns an empty list
		/// until new rows are inserted.
		/// </summary>
		internal static BusinessResult EffacerEnregistrementMvtStockDetailContenant(Guid mvtStockDetailId)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				string requete = "DELETE FROM Cuverie.MvtStockDetailContenant " +
				" WHERE (DomaineId=@DOMAINEID) " +
				" AND (MvtStockDetailId = @MVTSTOCKDETAILID) ";
				using (var command = session.CreateSqlCommand(requete))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKDETAILID", mvtStockDetailId));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}


		/// <summary>
		/// Maps one row of the ChargerListeDocumentSynchro query. TypeDocument is parsed from the
		/// MvtStockNatureId column, not from a document type, and Sens from MvtStockSensId.
		/// DateDocument is the document date, while DateDocumentDetail is the detail line date.
		/// Columns that may be null (cuvée, vintage, document detail, depots, conditioning, lot)
		/// are read with Guid.Empty as fallback.
		/// </summary>
		private static DocumentSynchro CreerDocumentSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			DocumentSynchro documentSynchro = new DocumentSynchro();
			documentSynchro.Sens = EnumHelper.GetValueOfEnum<EntreeSortieEnum>(DataReaderHelper.GetStringValue(dataReader, "MvtStockSensId"));
			documentSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			documentSynchro.DateDocument = DataReaderHelper.GetValue<DateTime>(dataReader, "DateDocument");
			documentSynchro.DateDocumentDetail = DataReaderHelper.GetValue<DateTime>(dataReader, "MvtStockDetailDate");
			documentSynchro.DocumentDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "DocDetailId", Guid.Empty);
			documentSynchro.DocumentId = DataReaderHelper.GetValue<Guid>(dataReader, "DocId");
			documentSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			documentSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			documentSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			documentSynchro.MvtStockId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockId");
			documentSynchro.ProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			documentSynchro.TiersId = DataReaderHelper.GetValue<Guid>(dataReader, "TiersId");
			documentSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			documentSynchro.TypeDocument = EnumHelper.GetValueOfEnum<TypeDocumentEnum>(DataReaderHelper.GetStringValue(dataReader, "MvtStockNatureId"));
			documentSynchro.DepotOrignieId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotOrigineId", Guid.Empty);
			documentSynchro.DepotDestinationId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotDestinationId", Guid.Empty);
			documentSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			documentSynchro.Loge = DataReaderHelper.GetValue<bool>(dataReader, "EstLoge");
			documentSynchro.ConditionnementId = DataReaderHelper.GetValue<Guid>(dataReader, "CondiProduitId", Guid.Empty);
			documentSynchro.LotId = DataReaderHelper.GetValue<Guid>(dataReader, "LotId", Guid.Empty);
			return documentSynchro;
		}

		/// <summary>
		/// Maps one inventory row. Ecart comes from the VolumePerte alias of the detail volume, and
		/// DateInventaire from the inventory's own date rather than the detail line date.
		/// </summary>
		private static InventaireSynchro CreerInventaireSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			InventaireSynchro inventaireSynchro = new InventaireSynchro();
			inventaireSynchro.Commentaire = DataReaderHelper.GetStringValue(dataReader, "Commentaire");
			inventaireSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			inventaireSynchro.DateInventaire = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			inventaireSynchro.Ecart = DataReaderHelper.GetValue<decimal>(dataReader, "VolumePerte");
			inventaireSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			inventaireSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			inventaireSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			inventaireSynchro.ProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			inventaireSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			inventaireSynchro.InventaireId = DataReaderHelper.GetValue<Guid>(dataReader, "InventaireId");
			inventaireSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			inventaireSynchro.DepotId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId");
			return inventaireSynchro;
		}

		/// <summary>
		/// DateDegustation is the tasting record's date (Degust.Dt), while the query orders rows by
		/// the detail line date; both dates may differ.
		/// </summary>
		private static DegustationSynchro CreerDegustationSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			DegustationSynchro degustationSynchro = new DegustationSynchro();
			degustationSynchro.Commentaire = DataReaderHelper.GetStringValue(dataReader, "Commentaire");
			degustationSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			degustationSynchro.DateDegustation = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			degustationSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			degustationSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			degustationSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			degustationSynchro.ProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			degustationSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			degustationSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			degustationSynchro.DegustId = DataReaderHelper.GetValue<Guid>(dataReader, "DegustID");
			degustationSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			degustationSynchro.DepotId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId");
			return degustationSynchro;
		}

		/// <summary>
		/// TypePerte is parsed from the TypePerteId string into StockCst.TypePerteEnum, and
		/// DatePerte is the loss record's date, not the detail line date.
		/// </summary>
		private static PerteSynchro CreerPerteSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			PerteSynchro perteSynchro = new PerteSynchro();
			perteSynchro.Commentaire = DataReaderHelper.GetStringValue(dataReader, "Commentaire");
			perteSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			perteSynchro.DatePerte = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			perteSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			perteSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			perteSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			perteSynchro.ProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			perteSynchro.TypePerte = EnumHelper.GetValueOfEnum<StockCst.TypePerteEnum>(DataReaderHelper.GetStringValue(dataReader, "TypePerteId"));
			perteSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			perteSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			perteSynchro.PerteId = DataReaderHelper.GetValue<Guid>(dataReader, "PerteId");
			perteSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			perteSynchro.DepotId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId");
			return perteSynchro;
		}

		/// <summary>
		/// Maps one TravailAFacon row. TiersId, conditioning and lot fall back to Guid.Empty, and
		/// Prestation holds the label computed by Commun.RenvoyerLibelle rather than the
		/// PrestationId.
		/// </summary>
		private static TravailAFaconSynchro CreerTravailAFaconSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			TravailAFaconSynchro travailAFaconSynchro = new TravailAFaconSynchro();
			travailAFaconSynchro.Commentaire = DataReaderHelper.GetStringValue(dataReader, "Commentaire");
			travailAFaconSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			travailAFaconSynchro.DateTravailAFacon = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			travailAFaconSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			travailAFaconSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			travailAFaconSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			travailAFaconSynchro.ProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			travailAFaconSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			travailAFaconSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			travailAFaconSynchro.TypeTravailAFacon = EnumHelper.GetValueOfEnum<TypeTravailAFaconEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeMvtTravailAFaconId"));
			travailAFaconSynchro.TravailId = DataReaderHelper.GetValue<Guid>(dataReader, "TravailId");
			travailAFaconSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			travailAFaconSynchro.TiersId = DataReaderHelper.GetValue<Guid>(dataReader, "TiersId", Guid.Empty);
			travailAFaconSynchro.Loge = DataReaderHelper.GetValue<bool>(dataReader, "EstLoge");
			travailAFaconSynchro.DepotId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId");
			travailAFaconSynchro.CondiProduitId = DataReaderHelper.GetValue<Guid>(dataReader, "CondiProduitId", Guid.Empty);
			travailAFaconSynchro.LotId = DataReaderHelper.GetValue<Guid>(dataReader, "LotId", Guid.Empty);
			travailAFaconSynchro.Prestation = DataReaderHelper.GetStringValue(dataReader, "Prestation");

			return travailAFaconSynchro;
		}

		/// <summary>
		/// Maps a container row of ChargerListeDetailContenant. The container and line ids fall
		/// back to Guid.Empty, and the volume is read as decimal.
		/// </summary>
		private static MvtStockDetailContenant CreerDetailContenantDepuisDataReader(DataAccessReaderResult dataReader)
		{
			MvtStockDetailContenant synchroContenu = new MvtStockDetailContenant();
			synchroContenu.ContenantId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenantID", Guid.Empty);
			synchroContenu.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId", Guid.Empty);
			synchroContenu.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			return synchroContenu;
		}
		/// <summary>
		/// Maps the same fields as CreerDetailContenantDepuisDataReader, plus vintage and VinAlcId,
		/// for the coupage detail query, where ContenantId can be null because of its LEFT JOIN.
		/// </summary>
		private static MvtStockDetailContenant CreerDetailContenantCoupageDepuisDataReader(DataAccessReaderResult dataReader)
		{
			MvtStockDetailContenant synchroContenu = new MvtStockDetailContenant();
			synchroContenu.ContenantId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenantId", Guid.Empty);
			synchroContenu.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId", Guid.Empty);
			synchroContenu.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			synchroContenu.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			synchroContenu.VinAlcId = DataReaderHelper.GetValue<Guid>(dataReader, "VinAlcId", Guid.Empty);
			return synchroContenu;
		}

		/// <summary>
		/// Volume here is the MiseBt VolUtilise aliased as Volume. VolumeEcarEmbouteillage falls
		/// back to 0 when no discrepancy row was joined. The obtained product, vintage and cuvée
		/// are read with GetNullableValue and kept as nullable Guid values.
		/// </summary>
		private static MiseBouteilleSynchro CreerMiseBouteilleSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			MiseBouteilleSynchro miseBouteilleSynchro = new MiseBouteilleSynchro();
			miseBouteilleSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			miseBouteilleSynchro.DateMiseBt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			miseBouteilleSynchro.PdtId = DataReaderHelper.GetValue<Guid>(dataReader, "PdtId");
			miseBouteilleSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			miseBouteilleSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			miseBouteilleSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			miseBouteilleSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId");
			miseBouteilleSynchro.MiseBtId = DataReaderHelper.GetValue<Guid>(dataReader, "MiseBtID");
			miseBouteilleSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			miseBouteilleSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId");
			miseBouteilleSynchro.MvtStockId = DataReaderHelper.GetGuidValue(dataReader, "MvtStockId");
			miseBouteilleSynchro.DepotId = DataReaderHelper.GetGuidValue(dataReader, "DepotId");
			miseBouteilleSynchro.LotId = DataReaderHelper.GetValue<Guid>(dataReader, "LotId", Guid.Empty);
			miseBouteilleSynchro.VolumeEcarEmbouteillage = DataReaderHelper.GetValue<decimal>(dataReader, "VolumeEcartEmbou", 0m);
			miseBouteilleSynchro.ProduitObtenuId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "ProduitObtenuId");
			miseBouteilleSynchro.MillesimeObtenuId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeObtenuId");
			miseBouteilleSynchro.CuveeObtenueId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeObtenueId");
			return miseBouteilleSynchro;
		}

		/// <summary>
		/// Quantite is read as a double. Volume, also a double from the SQL product, is converted
		/// to decimal with 0 as fallback, and CodeContenant falls back to an empty string.
		/// </summary>
		private static MiseBouteilleDetailSynchro CreerDetailMiseBouteilleDepuisDataReader(DataAccessReaderResult dataReader)
		{
			MiseBouteilleDetailSynchro mbSynchro = new MiseBouteilleDetailSynchro();
			mbSynchro.ConditionnementId = DataReaderHelper.GetValue<Guid>(dataReader, "CondiProduitId");
			mbSynchro.LotId = DataReaderHelper.GetValue<Guid>(dataReader, "LotId", Guid.Empty);
			mbSynchro.Quantite = DataReaderHelper.GetValue<double>(dataReader, "Quantite");
			mbSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			mbSynchro.MiseBouteilleDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MiseBouteilleDetailId", Guid.Empty);
			mbSynchro.CodeContenant = DataReaderHelper.GetValue<string>(dataReader, "CodeContenant", string.Empty);
			mbSynchro.Volume = Convert.ToDecimal(DataReaderHelper.GetValue<double>(dataReader, "Volume", 0));
			return mbSynchro;
		}

		/// <summary>
		/// FamilleId is read from the ProduitId column, which the notification query fills with the
		/// product family (P.FamPdtId). InfosMouvement holds the nature's ResourceId. The document
		/// number and type default to empty strings for lines without a document.
		/// </summary>
		private static NotificationSynchro CreerNotificationSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			NotificationSynchro notificationSynchro = new NotificationSynchro();
			notificationSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			notificationSynchro.Date = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			notificationSynchro.FamilleId = DataReaderHelper.GetValue<Guid>(dataReader, "ProduitId");
			notificationSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			notificationSynchro.MvtStockSensId = DataReaderHelper.GetStringValue(dataReader, "MvtStockSensId");
			notificationSynchro.InfosMouvement = DataReaderHelper.GetStringValue(dataReader, "ResourceId");
			notificationSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			notificationSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId");
			notificationSynchro.MvtStockDetailId = DataReaderHelper.GetGuidValue(dataReader, "MvtStockDetailId");
			notificationSynchro.InfosDocument = DataReaderHelper.GetValue<string>(dataReader, "NrDocument", string.Empty);
			notificationSynchro.TypeDocument = DataReaderHelper.GetValue<string>(dataReader, "TypeDocument", string.Empty);
			return notificationSynchro;
		}

		/// <summary>
		/// Id is the Coupage id (column C.Id), used afterwards to load the output lines.
		/// EstMillesime comes from the VinAlc row joined through the product family.
		/// </summary>
		private static CoupageSynchro CreerCoupageSynchroDepuisDataReader(DataAccessReaderResult dataReader)
		{
			CoupageSynchro coupageSynchro = new CoupageSynchro();
			coupageSynchro.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id", Guid.Empty);
			coupageSynchro.LotId = DataReaderHelper.GetValue<Guid>(dataReader, "LotId", Guid.Empty);
			coupageSynchro.DepotId = DataReaderHelper.GetValue<Guid>(dataReader, "DepotId", Guid.Empty);
			coupageSynchro.SocieteId = DataReaderHelper.GetValue<Guid>(dataReader, "SocieteId", Guid.Empty);
			coupageSynchro.CuveeId = DataReaderHelper.GetValue<Guid>(dataReader, "CuveeId", Guid.Empty);
			coupageSynchro.MillesimeId = DataReaderHelper.GetValue<Guid>(dataReader, "MillesimeId", Guid.Empty);
			coupageSynchro.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
			coupageSynchro.Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
			coupageSynchro.Volume = DataReaderHelper.GetValue<decimal>(dataReader, "Volume");
			coupageSynchro.FamPdtId = DataReaderHelper.GetValue<Guid>(dataReader, "FamPdtId", Guid.Empty);
			coupageSynchro.VinAlcId = DataReaderHelper.GetValue<Guid>(dataReader, "VinAlcId", Guid.Empty);
			coupageSynchro.MvtStockDetailId = DataReaderHelper.GetValue<Guid>(dataReader, "MvtStockDetailId", Guid.Empty);
			coupageSynchro.EstMillesime = DataReaderHelper.GetValue<bool>(dataReader, "EstMillesime");
			return coupageSynchro;

		}

		/// <summary>
		/// Supprimer dans table EntreeStock les inforamtions restées suit une modification ou suppression de DO
		/// </summary>
		/// <returns></returns>
		public static BusinessResult SupprimerAncienEnregistrementSuiteModificationOuSuppression()
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("Delete from Cuverie.EntreeStock where DomaineId = @DOMAINEID AND MvtStockDetailId is null");
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#region PasserMvtAnterieurEnNSYNC
		/// <summary>
		/// Mettre le statut de synchro en NSYNC pour les mouvements antetieurs à la date de debut de synchro
		/// </summary>
		/// <returns></returns>
		public static BusinessResult PasserMvtAnterieurEnNSYNC(DateTime dateDebutSynchro)
		{
			BusinessResult result = new BusinessResult();
			using (var session = new GCDataAccessSession(result, typeof(SynchronisationERPDAL)))
			{
				StringBuilder requete = new StringBuilder();
				requete.Append("UPDATE GCGestCom.MvtStockDetail ");
				requete.Append("SET EtatSynchronisationId = 'NSYNC' ");
				requete.Append("WHERE EtatSynchronisationId = 'ASYNC' AND Dt < @DATEDEBUTSYNCHRO AND DomaineId = @DOMAINEID");
				
				using (var command = session.CreateSqlCommand(requete.ToString()))
				{
					command.SetParam("DATEDEBUTSYNCHRO", dateDebutSynchro);
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.ExecuteNonQuery();
				}
				if (result.IsSuccess)
					session.Complete();
			}
			return result;
		}
		#endregion PasserMvtAnterieurEnNSYNC
		#endregion
	}
}
