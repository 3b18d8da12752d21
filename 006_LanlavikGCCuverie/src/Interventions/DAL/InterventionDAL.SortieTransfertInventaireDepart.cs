/*
 * Reads, writes and deletes the type-specific rows of cuverie movements (fillings, exits,
 * transfers, starting inventories) and the additional-product lots tied to a movement, always
 * filtered by the current domain id. Each method opens a GCDataAccessSession bound to a
 * BusinessResult, runs its SQL and its calls to the shared detail and movement helpers of this
 * partial class, and calls Complete only if the result is still successful. Deletions run child
 * rows first: movement details, then the type row, then the movement row through
 * SupprimerMouvementParId. Loads and updates of transfers and starting inventories work only on
 * movement details, since their tables hold just the key and the domain.
 */
namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.Common.DAL;
	using Lanlavik.GC.Cuverie;
	using Lanlavik.GC.Cuverie.Contracts.Requests;
	using System.Data;
	using Lanlavik.GC.Cuverie.Legacy;
	using Lanlavik.GC.Cuverie.Contracts;

	/// <summary>
	/// Provides data access logic for Intervention objects.
	/// </summary>
	internal static partial class InterventionDAL
	{
		#region Remplissage
		/// <summary>
		/// Deletes a filling in dependency order: its movement details, then its grape-harvest lot
		/// links, then the Cuverie.Remplissage row, then the parent movement. Each step runs only
		/// if every earlier step left br successful, so a failure stops the chain and the session
		/// is never completed.
		/// </summary>
		internal static void SupprimerRemplissageParId(Guid remplissageId, BusinessResult br)
		{
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				// The detail helper returns its own result, which is merged into br so that a
				// failure there is seen by the IsSuccess checks that follow.
				br.Merge(SupprimerMvtDetailsParMouvementId(remplissageId));

				if (br.IsSuccess)
				{
					SupprimerLiensVendangeLotsVendangesParMouvementId(remplissageId, br);
				}

				if (br.IsSuccess)
				{
					string sql = " DELETE FROM Cuverie.Remplissage  WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MVTID) ";
					using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
					{
						// The delete command is wrapped in GCDataAccessSessionDelete with the
						// schema, table and filling id, and the parameters are added and the
						// command run inside that scope.
						using (new GCDataAccessSessionDelete(oAccessSession, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Remplissage, remplissageId))
						{
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Remplissage.MvtId.ParameterName, remplissageId));
							command.ExecuteNonQuery();
						}
					}
				}

				if (br.IsSuccess)
				{
					// The movement row is removed last, once the filling row and every row keyed
					// on its MvtId are gone.
					br.Merge(SupprimerMouvementParId(remplissageId));
				}

				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		#endregion Remplissage

		#region Sortie
		/// <summary>
		/// Returns null when no Sortie row matches the id in the current domain; otherwise the exit
		/// with its origin details attached. If loading the origins fails, the exit is still
		/// returned but without origins, and br carries the failure.
		/// </summary>
		private static Sortie ChargerSortieParId(Guid sortieId, BusinessResult br)
		{
			Sortie oSortie = null;
			string sql = @"SELECT MvtId, ClientId, DestinationSortieId, Facture, Contrat, DaaDsa FROM Cuverie.Sortie WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.MvtId.ParameterName, sortieId));
					using (var reader = command.ExecuteReader())
					{
						// Only the first row is read; the filter on DomaineId and MvtId is
						// expected to match at most one.
						if (reader.Read())
						{
							oSortie = ChargerSortieDepuisDataReader(reader);
						}
					}
				}

				// Origins are looked up only for an exit that was found, so a missing id costs one
				// query and gives null.
				if (br.IsSuccess && oSortie != null)
				{
					var origines = ChargerListeMvtDetailsParMouvementId(sortieId, TypeMvtDetailEnum.Origine, br);
					if (br.IsSuccess)
						oSortie.Origines.AddRange(origines);
				}

				// Complete is reached when the id matched nothing too, as long as br is still
				// successful.
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}

			return oSortie;
		}

		/// <summary>
		/// Inserts the Cuverie.Sortie row, then one movement detail for each origin, each linked to
		/// sortie.Id. The exit's Id is used as MvtId, so the parent movement row is expected to
		/// exist already. Example: an exit with two origins writes one Sortie row and two detail
		/// rows, all keyed on the same id.
		/// </summary>
		internal static void AjouterSortie(Sortie sortie, BusinessResult br)
		{
			// DomaineId is not taken from the exit but from CVInfos.RenvoyerDomaineId(), like in
			// every other query of this class.
			string sql = "INSERT INTO Cuverie.Sortie(MvtId, DomaineId, ClientId, DestinationSortieId, Facture, Contrat, DaaDsa) VALUES(@MvtId, @DOMAINEID, @CLIENTID, @DESTINATIONSORTIEID, @FACTURE, @CONTRAT, @DAADSA)";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.MvtId.ParameterName, sortie.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.ClientId.ParameterName, sortie.ClientId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.DestinationSortieId.ParameterName, sortie.DestinationSortieId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.Facture.ParameterName, sortie.Facture));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.Contrat.ParameterName, sortie.Contrat));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.DaaDsa.ParameterName, sortie.DAADSA));
					command.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					foreach (MvtDetail retrait in sortie.Origines)
					{
						AjouterMvtDetail(retrait, sortie.Id, br);
						// The loop stops at the first detail that fails, so later origins are not
						// written and the session is left uncompleted.
						if (!br.IsSuccess) break;
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		/// <summary>
		/// Updates the exit's own columns, then passes each origin in sortie.Origines to
		/// ModifierMvtDetail, stopping at the first failure. MvtId and DomaineId are only used in
		/// the WHERE clause and are never changed.
		/// </summary>
		internal static void ModifierSortie(Sortie sortie, BusinessResult br)
		{
			string sql = "UPDATE Cuverie.Sortie SET ClientId = @CLIENTID, Facture = @FACTURE, Contrat = @CONTRAT, DaaDsa = @DAADSA, DestinationSortieId = @DESTINATIONSORTIEID WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.MvtId.ParameterName, sortie.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.ClientId.ParameterName, sortie.ClientId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.DestinationSortieId.ParameterName, sortie.DestinationSortieId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.Facture.ParameterName, sortie.Facture));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.Contrat.ParameterName, sortie.Contrat));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.DaaDsa.ParameterName, sortie.DAADSA));
					command.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					foreach (MvtDetail retrait in sortie.Origines)
					{
						ModifierMvtDetail(retrait, br);
						if (!br.IsSuccess) break;
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

        /// <summary>
        /// Deletes an exit in the same order as a filling: its movement details, then the
        /// Cuverie.Sortie row, then the parent movement, each step gated on br still being
        /// successful.
        /// </summary>
        private static void SupprimerSortieParId(Guid sortieId, BusinessResult br)
        {
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				br.Merge(SupprimerMvtDetailsParMouvementId(sortieId));
				if (br.IsSuccess)
				{

					string sql = "DELETE FROM Cuverie.Sortie WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
					using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
					{
						using (new GCDataAccessSessionDelete(oAccessSession, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Sortie, sortieId))
						{
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Sortie.MvtId.ParameterName, sortieId));
							command.ExecuteNonQuery();
						}
					}
				}

				if (br.IsSuccess)
				{
					br.Merge(SupprimerMouvementParId(sortieId));
				}

				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}
		#endregion Sortie

		#region Transfert
		/// <summary>
		/// The transfer table holds no column other than the key, so it is not queried: the
		/// transfer is built from the given id and filled with its origin details, then its
		/// destination details. The object is returned even on failure, possibly with only its
		/// origins, so callers must check br.
		/// </summary>
		private static Transfert ChargerTransfertParId(Guid transfertId, BusinessResult br)
		{
			Transfert transfert = new Transfert
			{
				Id = transfertId
			};
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				var origines = ChargerListeMvtDetailsParMouvementId(transfertId, TypeMvtDetailEnum.Origine, br);
				if (br.IsSuccess)
					transfert.Origines.AddRange(origines);

				// Destinations are loaded only if loading the origins succeeded.
				if (br.IsSuccess)
				{
					var destinations = ChargerListeMvtDetailsParMouvementId(transfertId, TypeMvtDetailEnum.Destination, br);
					if (br.IsSuccess)
						transfert.Destinations.AddRange(destinations);
				}

				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
			return transfert;
		}

		/// <summary>
		/// Inserts the Cuverie.Transfert row, then the origin details, then the destination
		/// details, all linked to transfert.Id. Example: one origin and two destinations give one
		/// Transfert row and three detail rows sharing the same MvtId.
		/// </summary>
		internal static void AjouterTransfert(Transfert transfert, BusinessResult br)
		{
			string sql = "INSERT INTO Cuverie.Transfert(MvtId, DomaineId) VALUES(@MvtId, @DOMAINEID)";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Transfert.MvtId.ParameterName, transfert.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					foreach (MvtDetail retrait in transfert.Origines)
					{
						AjouterMvtDetail(retrait, transfert.Id, br);
						if (!br.IsSuccess) break;
					}
					foreach (MvtDetail retrait in transfert.Destinations)
					{
						AjouterMvtDetail(retrait, transfert.Id, br);
						if (!br.IsSuccess) break;
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		/// <summary>
		/// Nothing in the transfer's own row can change, so only its details are updated: origins
		/// first, and destinations only if every origin succeeded.
		/// </summary>
		internal static void ModifierTransfert(Transfert transfert, BusinessResult br)
		{
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				foreach (MvtDetail retrait in transfert.Origines)
				{
					ModifierMvtDetail(retrait, br);
					if (!br.IsSuccess) break;
				}
				if (br.IsSuccess)
				{
					foreach (MvtDetail transfertDetail in transfert.Destinations)
					{
						ModifierMvtDetail(transfertDetail, br);
						if (!br.IsSuccess) break;
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		/// <summary>
		/// Deletes a transfer's movement details, then its Cuverie.Transfert row, then the parent
		/// movement. The same detail helper call clears origins and destinations alike, since it is
		/// keyed only on the movement id.
		/// </summary>
		private static void SupprimerTransfertParId(Guid transfertId, BusinessResult br)
		{
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				br.Merge(SupprimerMvtDetailsParMouvementId(transfertId));
				if (br.IsSuccess)
				{
					string sql = "DELETE FROM Cuverie.Transfert WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
					using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
					{
						using (new GCDataAccessSessionDelete(oAccessSession, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Transfert, transfertId))
						{
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Transfert.MvtId.ParameterName, transfertId));
							command.ExecuteNonQuery();
						}
					}
				}
				if (br.IsSuccess)
				{
					br.Merge(SupprimerMouvementParId(transfertId));
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}
		#endregion Transfert

		#region InventaireDepart

		/// <summary>
		/// Inserts the Cuverie.InventaireDepart row keyed on the inventory's Id, then one movement
		/// detail for each destination, stopping at the first failure. Only Destinations are
		/// written; a starting inventory has no origins here.
		/// </summary>
		internal static void AjouterInventaireDepart(InventaireDepart inventaireDepart, BusinessResult br)
		{
			string sql = " INSERT INTO Cuverie.InventaireDepart (MvtId, DomaineId)  VALUES (@MvtId, @DOMAINEID)";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.InventaireDepart.MvtId.ParameterName, inventaireDepart.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					command.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					foreach (MvtDetail destination in inventaireDepart.Destinations)
					{
						AjouterMvtDetail(destination, inventaireDepart.Id, br);
						if (!br.IsSuccess) break;
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		/// <summary>
		/// Builds the starting inventory from its id and its destination details only, with no read
		/// of the Cuverie.InventaireDepart table. An id that matches no row still gives an
		/// inventory object, with an empty destination list.
		/// </summary>
		private static InventaireDepart ChargerInventaireDepartParId(Guid inventaireDepartId, BusinessResult br)
		{
			InventaireDepart inventaireDepart = new InventaireDepart
			{
				Id = inventaireDepartId
			};
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				List<MvtDetail> destinations = ChargerListeMvtDetailsParMouvementId(inventaireDepartId, TypeMvtDetailEnum.Destination, br);
				if (br.IsSuccess)
					inventaireDepart.Destinations.AddRange(destinations);

				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
			return inventaireDepart;
		}

		/// <summary>
		/// Updates each destination detail through ModifierMvtDetail and completes the session only
		/// if all of them succeeded.
		/// </summary>
		internal static void ModifierInventaireDepart(InventaireDepart inventaireDepart, BusinessResult br)
		{
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				foreach (MvtDetail destination in inventaireDepart.Destinations)
				{
					ModifierMvtDetail(destination, br);
					if (!br.IsSuccess) break;
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

        /// <summary>
        /// Deletes the inventory's details, then its Cuverie.InventaireDepart row, then the parent
        /// movement.
        /// </summary>
        private static void SupprimerInventaireDepartParId(Guid inventaireDepartId, BusinessResult br)
        {
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				// Unlike the other delete methods, the first step is also gated on br: if br
				// already holds a failure on entry, nothing is deleted and the session is not
				// completed.
				if (br.IsSuccess)
				{
					br.Merge(SupprimerMvtDetailsParMouvementId(inventaireDepartId));
				}
				if (br.IsSuccess)
				{
					string sql = "DELETE FROM Cuverie.InventaireDepart WHERE (DomaineId=@DOMAINEID) AND (MvtId = @MvtId) ";
					using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
					{
						using (new GCDataAccessSessionDelete(oAccessSession, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.InventaireDepart, inventaireDepartId))
						{
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.InventaireDepart.MvtId.ParameterName, inventaireDepartId));
							command.ExecuteNonQuery();
						}
					}
				}

				if (br.IsSuccess)
				{
					br.Merge(SupprimerMouvementParId(inventaireDepartId));
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
		}

		#endregion InventaireDepart

		#region LotPdtAdditionnel

		/// <summary>
		/// Inserts one additional-product lot row for the movement mvtId. The method makes and
		/// returns its own BusinessResult instead of taking one, so the caller must check or merge
		/// it.
		/// </summary>
		internal static BusinessResult AjouterMvtLotPdtAdditionnel(LotPdtAdditionnel lotPdtAdditionnel, Guid mvtId)
		{
			BusinessResult br = new BusinessResult();
			string sql = "INSERT INTO Cuverie.MvtLotPdtAdditionnel(DomaineId, ContenuId, MvtId, PdtAdditionnelId, LotId, DepotId, Quantite, FournisseurId) " +
				"VALUES(@DOMAINEID, @CONTENUID, @MVTID, @PDTADDITIONNELID, @LOTID, @DEPOTID, @QUANTITE, @FournisseurId)";
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					// The names given to SetParam match the placeholders in the SQL above, and
					// FournisseurId is the one whose case differs from the others.
					command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					command.SetParam("CONTENUID", lotPdtAdditionnel.ContenuId);
					command.SetParam("MVTID", mvtId);
					command.SetParam("PDTADDITIONNELID", lotPdtAdditionnel.ProduitAdditionnelId);
					command.SetParam("LOTID", lotPdtAdditionnel.LotId);
					command.SetParam("DEPOTID", lotPdtAdditionnel.DepotId);
					command.SetParam("QUANTITE", lotPdtAdditionnel.Quantite);
					command.SetParam("FournisseurId", lotPdtAdditionnel.FournisseurId);
					command.ExecuteNonQuery();
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Returns every additional-product lot of the movement in the current domain. The list is
		/// created before the query, so a movement with no lots gives an empty list, not null.
		/// </summary>
		private static BusinessResult<List<LotPdtAdditionnel>> ChargerListeMvtLotPdtAdditionnelParMvtId(Guid mvtId)
		{
			BusinessResult<List<LotPdtAdditionnel>> br = new BusinessResult<List<LotPdtAdditionnel>>
			{
				Value = new List<LotPdtAdditionnel>()
			};
			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("SELECT ContenuId, PdtAdditionnelId, LotId, DepotId, Quantite, FournisseurId ");
			sql.Append("FROM Cuverie.MvtLotPdtAdditionnel ");
			sql.Append("WHERE DomaineID = @DOMAINEID AND MvtId = @MVTID");
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql.ToString()))
				{
					command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					command.SetParam("MVTID", mvtId);
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							LotPdtAdditionnel lotPdtAdditionnel = new LotPdtAdditionnel();
							lotPdtAdditionnel.ProduitAdditionnelId = DataReaderHelper.GetGuidValue(reader, "PdtAdditionnelId");
							lotPdtAdditionnel.LotId = DataReaderHelper.GetGuidValue(reader, "LotId");
							lotPdtAdditionnel.ContenuId = DataReaderHelper.GetGuidValue(reader, "ContenuId");
							lotPdtAdditionnel.DepotId = DataReaderHelper.GetGuidValue(reader, "DepotId");
							// Quantite is read as a double and converted to decimal.
							// Convert.ToDecimal keeps at most 15 significant digits, so a stored
							// 0.1 comes back as 0.1m and not as the longer binary value.
							double valeur = DataReaderHelper.GetValue<double>(reader, "Quantite");
							lotPdtAdditionnel.Quantite = Convert.ToDecimal(valeur);
							// FournisseurId is read as nullable, unlike the other ids, so a lot
							// may have no supplier.
							lotPdtAdditionnel.FournisseurId = DataReaderHelper.GetNullableValue<Guid>(reader, "FournisseurId");
							br.Value.Add(lotPdtAdditionnel);
						}
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
			return br;
		}

		/// <summary>
		/// Deletes every additional-product lot row of the movement in the current domain in one
		/// statement, and returns its own BusinessResult for the caller to merge. The delete
		/// command is wrapped in GCDataAccessSessionDelete like the other deletions in this class.
		/// </summary>
		private static BusinessResult SupprimerMvtLotPdtAdditionnelParMvtId(Guid mvtId)
		{
			BusinessResult br = new BusinessResult();
			using (GCDataAccessSession oAccessSession = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				string sql = "DELETE FROM Cuverie.MvtLotPdtAdditionnel WHERE DomaineId=@DOMAINEID AND MvtId = @MVTID";
				using (DataAccessCommand command = oAccessSession.CreateSqlCommand(sql))
				{
					using (new GCDataAccessSessionDelete(oAccessSession, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtLotPdtAdditionnel, mvtId))
					{
						command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
						command.SetParam("MVTID", mvtId);
						command.ExecuteNonQuery();
					}
				}
				if (br.IsSuccess)
				{
					oAccessSession.Complete();
				}
			}
			return br;
		}
		#endregion LotPdtAdditionnel 
	}
}
