/*
 * Reads, inserts and deletes cellar operations together with their details, each detail's content
 * links and the collaborator links of both, always restricted to the domain id returned by
 * CVInfos.RenvoyerDomaineId(). Every method opens its own GCDataAccessSession on the shared
 * BusinessResult, calls helpers that open nested sessions on that same result, and calls Complete
 * only while the result is still successful. Loading fetches the Operation rows first, then each
 * operation's collaborators and details; each detail then gets its contents and its collaborators.
 * Inserting runs in the reverse direction: operation row, its collaborator links, then each detail
 * with its content and collaborator links. Deleting removes the links and details before the
 * operation row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Contracts.Interventions;
using Lanlavik.GC.Cuverie.DAL.Interventions;
using Lanlavik.GC.Cuverie.Entities.Interventions;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
	internal static partial class InterventionDAL
	{
		/// <summary>
		/// Loads the operations that touch any of the given contents, with optional extra
		/// conditions from filtre, then fills each one's collaborators and only the details that
		/// involve those contents.
		/// </summary>
		internal static List<Operation> ChargerOperationsParContenusIds(IEnumerable<System.Guid> contenusIds, OperationLookupFilter filtre, BusinessResult br)
		{
			List<Operation> listeOperations = new List<Operation>();

			// DISTINCT is needed because the joins produce one row per matching detail/content
			// pair. An operation whose two details each point to a listed content would otherwise
			// be returned twice. The result is ordered by date.
			string sql = @"SELECT DISTINCT ope.Dt, ope.Heure, ope.Id, ope.JustificationOperationId, ope.DepotDestockageId, ope.LotId, ope.MaterielId, ope.Observations, ope.PdtOenoId, ope.QuantitePerte, ope.TypeOperationId FROM Cuverie.Operation as ope INNER JOIN Cuverie.OpeDetail as opd ON ope.DomaineId=opd.DomaineId AND ope.Id = opd.OperationId  INNER JOIN Cuverie.OpeDetailContenu as odc ON opd.DomaineId=odc.DomaineId AND opd.Id = odc.OpeDetailId  WHERE (odc.DomaineId=@DOMAINEID) AND odc.ContenuId IN ('{0}') {1}  ORDER BY ope.Dt";

			// Builds the inner part of the IN list: for ids A and B this gives "A', 'B", which the
			// '{0}' placeholder turns into IN ('A', 'B').
			var contenusIdsString = string.Join("', '", contenusIds.Select(id => id.ToString()).ToArray());

			var sqlParams = new List<SqlParameter>();
			// The returned text fills the {1} placeholder, and the parameters collected in
			// sqlParams are added to the command below.
			var whereClause = ConstruireClauseWhereOperation(filtre, sqlParams);
			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, sql, contenusIdsString, whereClause)))
				{
					// Paramètres communs
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					// Paramètres optionnels pour filtrer le résultat
					foreach (var param in sqlParams.ToArray())
					{
						dbCommand.Parameters.Add(param);
					}

					using (var reader = dbCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							listeOperations.Add(ChargerOperationDepuisDataReader(reader));
						}
					}
				}

				// Collaborators are loaded for every operation first. On the first failure the
				// loop stops, and the later blocks are skipped because br is no longer successful.
				if (br.IsSuccess && listeOperations.Count > 0)
				{
					foreach (var operation in listeOperations)
					{
						List<Guid> listeCollaborateursIds = ChargerListeCollaborateurIdsParOperationId(operation.Id, br);
						if (!br.IsSuccess)
							break;

						operation.Collaborateurs.AddRange(listeCollaborateursIds);
					}
				}

				if (br.IsSuccess && listeOperations.Count > 0)
				{
					foreach (var operation in listeOperations)
					{
						// contenusIds is enumerated again for every detail, so it must yield the
						// same ids each time. A detail is kept if its single ContenuId is listed,
						// or if its group contents share at least one id with the list. With ids
						// {A}, a detail on content B is dropped, while a group detail on {A, C} is
						// kept.
						IEnumerable<OpeDetail> listeOpeDetails = ChargerListeOpeDetailsParOperationId(operation.Id, br);
						// On failure this returns the partly filled list at once, without reaching
						// Complete.
						if (!br.IsSuccess)
							return listeOperations;

						// ne garder que les opDetails ayant au moins un des contenus intervenant sur la "transaction" (souvent 1 seul)
						operation.Details.AddRange(listeOpeDetails.Where(opd => (opd.ContenuId.HasValue && contenusIds.Contains(opd.ContenuId.Value)) || !EnumerableHelper.IsNullOrEmpty(contenusIds.Intersect(opd.ContenusDuGroupe))));
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeOperations;
		}

		/// <summary>
		/// Loads every operation for an oenological product. With a null lotId the lot condition
		/// and its parameter are both left out, so operations from all lots are returned.
		/// </summary>
		internal static List<Operation> ChargerOperationsParPdtOenoIdEtLotId(Guid pdtOenoId, Guid? lotId, BusinessResult br)
		{
			List<Operation> listeOperations = new List<Operation>();

			string sql = @"SELECT Id, TypeOperationId, MaterielId, LotId, PdtOenoId, Observations, Dt, Heure, QuantitePerte, JustificationOperationId, DepotDestockageId FROM Cuverie.Operation WHERE (DomaineId=@DOMAINEID) AND (PdtOenoId = @PDTOENOID)";

			if (lotId.HasValue)
				sql += " AND (LotId = @LOTID)";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.PdtOenoId.ParameterName, pdtOenoId));
					if (lotId.HasValue)
					{
						dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.LotId.ParameterName, lotId));
					}

					using (var reader = dbCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							listeOperations.Add(ChargerOperationDepuisDataReader(reader));
						}
					}
				}

				if (br.IsSuccess)
				{
					// For each operation, loads collaborators and then details. The first failure
					// stops the loop and leaves the rest of the operations without them.
					foreach (var operation in listeOperations)
					{
						List<Guid> listeCollaborateursIds = ChargerListeCollaborateurIdsParOperationId(operation.Id, br);
						if (!br.IsSuccess)
							break;

						operation.Collaborateurs.AddRange(listeCollaborateursIds);

						List<OpeDetail> listeOpeDetails = ChargerListeOpeDetailsParOperationId(operation.Id, br);
						if (!br.IsSuccess)
							break;

						operation.Details.AddRange(listeOpeDetails);
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeOperations;
		}

		/// <summary>
		/// Returns the intervention ids whose operations have a detail on any of the given
		/// contents. An empty list returns a successful result with an empty Value and never opens
		/// a session.
		/// </summary>
		internal static BusinessResult<List<Guid>> DonnerInterventionIdsOperationsParContenusIds(List<Guid> listeContenusIds, bool exclureInterventionsAvecMouvements)
		{
			var results = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

			if (listeContenusIds.Count > 0)
			{
				// The ids are joined through the table-valued parameter @CONTENUSIDS instead of
				// being written into the text. There is no DISTINCT, so an intervention id appears
				// once per matching content row: one detail covering two listed contents yields
				// the same id twice.
				string sql = @"SELECT op.InterventionId  FROM Cuverie.Intervention inter INNER JOIN Cuverie.Operation op ON (op.DomaineId=inter.DomaineId) AND (op.InterventionId=inter.Id) INNER JOIN Cuverie.OpeDetail opDet ON (opDet.DomaineId=op.DomaineId) AND (opDet.OperationId=op.Id) INNER JOIN Cuverie.OpeDetailContenu opDetCont ON (opDetCont.DomaineId=opDet.DomaineId) AND (opDetCont.OpeDetailId=opDet.Id) INNER JOIN @CONTENUSIDS c ON (c.Id=opDetCont.ContenuId) WHERE (inter.DomaineId=@DOMAINEID)";

				if (exclureInterventionsAvecMouvements)
				{
					// When requested, this keeps only interventions with no movement type.
					sql += " AND inter.TypeMvtId IS NULL";
				}

				using (var session = new GCDataAccessSession(results, typeof(InterventionDAL)))
				{
					using (var dbCommand = session.CreateSqlCommand(sql))
					{
						dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

						SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeContenusIds, dbCommand, "@CONTENUSIDS", false);

						using (var reader = dbCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								results.Value.Add(reader.GetValue<Guid>("InterventionId"));
							}
						}
					}

					if (results.IsSuccess)
					{
						session.Complete();
					}
				}
			}

			return results;
		}

		/// <summary>
		/// Loads the operations of one intervention for a single moment, stored as the enum's data
		/// value, with their collaborators and details. The same sequence is used as in the
		/// product/lot loader.
		/// </summary>
		static List<Operation> ChargerListeOperationsParInterventionId(Guid interventionId, MomentOperationEnum momentOperation, BusinessResult br)
		{
			List<Operation> listeOperations = new List<Operation>();

			string sql = @"SELECT Id, TypeOperationId, MaterielId, LotId, PdtOenoId, Observations, Dt, Heure, QuantitePerte, JustificationOperationId, DepotDestockageId FROM Cuverie.Operation WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) AND (MomentOperationId = @MOMENTOPERATIONID) ";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.InterventionId.ParameterName, interventionId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.MomentOperationId.ParameterName, momentOperation.GetDataValue()));

					using (var reader = dbCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							Operation operation = ChargerOperationDepuisDataReader(reader);

							listeOperations.Add(operation);
						}
					}
				}

				if (br.IsSuccess)
				{
					foreach (var operation in listeOperations)
					{
						List<Guid> listeCollaborateursIds = ChargerListeCollaborateurIdsParOperationId(operation.Id, br);
						if (!br.IsSuccess)
							break;

						operation.Collaborateurs.AddRange(listeCollaborateursIds);

						List<OpeDetail> listeOpeDetails = ChargerListeOpeDetailsParOperationId(operation.Id, br);
						if (!br.IsSuccess)
							break;

						operation.Details.AddRange(listeOpeDetails);
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeOperations;
		}

		/// <summary>
		/// Inserts one operation for an intervention and moment, then its collaborator links, then
		/// each of its details, in that order. The links and details reference operation.Id, and
		/// every step after the first runs only while br is still successful.
		/// </summary>
		internal static void AjouterOperation(Operation operation, Guid interventionId, MomentOperationEnum momentOperation, BusinessResult br)
		{
			string sql = @"INSERT INTO Cuverie.Operation( Id, TypeOperationId, DomaineId, MaterielId, JustificationOperationId, LotId, InterventionId, MomentOperationId, DepotDestockageId, PdtOenoId, Observations, Dt, Heure, QuantitePerte) VALUES ( @ID, @TYPEOPERATIONID, @DOMAINEID, @MATERIELID, @JUSTIFICATIONOPERATIONID, @LOTID, @INTERVENTIONID, @MOMENTOPERATIONID, @DEPOTDESTOCKAGEID, @PDTOENOID, @OBSERVATIONS, @DT, @HEURE, @QUANTITEPERTE)";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.Id.ParameterName, operation.Id));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.TypeOperationId.ParameterName, operation.TypeOperationId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.MaterielId.ParameterName, operation.MaterielId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.JustificationOperationId.ParameterName, operation.JustificationOperationId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.LotId.ParameterName, operation.LotId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.InterventionId.ParameterName, interventionId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.MomentOperationId.ParameterName, momentOperation.GetDataValue()));
					// An empty LieuDestockageId is stored as NULL in the DepotDestockageId column.
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.DepotDestockageId.ParameterName, operation.LieuDestockageId.IsNullOrEmpty() ? null : operation.LieuDestockageId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.PdtOenoId.ParameterName, operation.PdtOenoId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.Observations.ParameterName, operation.Observations));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.Dt.ParameterName, operation.Dt));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.Heure.ParameterName, operation.Heure));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.QuantitePerte.ParameterName, operation.QuantitePerte));

					dbCommand.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					AjouterLiensOperationCollaborateurs(operation.Id, operation.Collaborateurs, br);
				}

				if (br.IsSuccess)
				{
					// Details are inserted one by one. The first failure stops the loop, and
					// Complete is not called.
					foreach (var opeDetail in operation.Details)
					{
						AjouterOpeDetail(opeDetail, operation.Id, br);
						if (!br.IsSuccess)
							break;
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Creates its own result for the caller. It loads the operations of both moments, product
		/// and movement, then deletes each one. Either loading failure returns before any deletion.
		/// </summary>
		internal static void SupprimerOperationsParInterventionId(Guid interventionId, out BusinessResult br)
		{
			br = new BusinessResult();

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				// Full operations are loaded, details and collaborators included, although only
				// their Id is used below.
				var listeOperationsOperation = ChargerListeOperationsParInterventionId(interventionId, MomentOperationEnum.InterventionPdtOenologique, br);
				if (!br.IsSuccess)
					return;

				var listeOperationsMouvement = ChargerListeOperationsParInterventionId(interventionId, MomentOperationEnum.InterventionMouvement, br);
				if (!br.IsSuccess)
					return;

				// Union merges the two lists and drops items that compare as equal before the
				// deletions start.
				foreach (var operation in listeOperationsOperation.Union(listeOperationsMouvement))
				{
					SupprimerOperationParId(operation.Id, br);
					if (!br.IsSuccess)
						break;
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}
		/// <summary>
		/// Deletes the operation's children before the row itself: collaborator links first, then
		/// details, then the Operation row. Each step runs only if the previous one succeeded.
		/// </summary>
		internal static void SupprimerOperationParId(Guid operationId, BusinessResult br)
		{
			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{

				SupprimerLiensOperationCollaborateursParOperationId(operationId, br);

				if (br.IsSuccess)
				{
					SupprimerOpeDetailsParOperationId(operationId, br);
				}

				if (br.IsSuccess)
				{
					string sql = @"DELETE FROM Cuverie.Operation WHERE (DomaineId=@DOMAINEID) AND (Id = @ID) ";

					using (var dbCommand = session.CreateSqlCommand(sql))
					{
						// The delete command runs inside a GCDataAccessSessionDelete scope that is
						// given the session, the command, the Cuverie schema, the Operation table
						// name and the operation id.
						using (new GCDataAccessSessionDelete(session, dbCommand,
																CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Operation,
																operationId))
						{
							dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
							dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Operation.Id.ParameterName, operationId));

							dbCommand.ExecuteNonQuery();
						}
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Reads the detail rows of one operation, then attaches their contents and then their
		/// collaborators. Both steps are skipped when the operation has no details.
		/// </summary>
		static List<OpeDetail> ChargerListeOpeDetailsParOperationId(Guid operationId, BusinessResult br)
		{
			List<OpeDetail> listeOpeDetails = new List<OpeDetail>();

			string sql = @"SELECT Id, GroupeContenantsId, Dose, Quantite, Observations FROM Cuverie.OpeDetail WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.OperationId.ParameterName, operationId));

					using (var reader = dbCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							OpeDetail opeDetail = ChargerOpeDetailDepuisDataReader(reader);
							listeOpeDetails.Add(opeDetail);
						}
					}
				}

				if (br.IsSuccess && listeOpeDetails.Count > 0)
				{
					AssocierOpeDetailsEtContenus(listeOpeDetails, br);
				}

				if (br.IsSuccess && listeOpeDetails.Count > 0)
				{
					AssocierOpeDetailsEtCollaborateurs(listeOpeDetails, br);
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeOpeDetails;
		}

		/// <summary>
		/// Fills each detail's collaborator list. It stops at the first failure, leaving the
		/// remaining details without collaborators.
		/// </summary>
		static void AssocierOpeDetailsEtCollaborateurs(List<OpeDetail> listeOpeDetails, BusinessResult br)
		{
			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				foreach (var opeDetail in listeOpeDetails)
				{
					List<Guid> listeCollaborateursIds = ChargerListeCollaborateurIdsParOpeDetailId(opeDetail.Id, br);
					if (!br.IsSuccess)
						break;

					opeDetail.Collaborateurs.AddRange(listeCollaborateursIds);
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Reuses one command for all details. The parameters are added again for each detail and
		/// cleared after it.
		/// </summary>
		static void AssocierOpeDetailsEtContenus(List<OpeDetail> listeOpeDetails, BusinessResult br)
		{
			string sql = @"SELECT ContenuId FROM Cuverie.OpeDetailContenu WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId = @OPEDETAILID) ";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					foreach (var opeDetail in listeOpeDetails)
					{
						dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
						dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailContenu.OpeDetailId.ParameterName, opeDetail.Id));

						using (var reader = dbCommand.ExecuteReader())
						{
							while (reader.Read())
							{
								Guid contenuId = reader.GetValue<Guid>("ContenuId");

								// A detail with a container group collects every linked content
								// into ContenusDuGroupe. A detail without a group takes the first
								// row's ContenuId, and the reader stops there. If no row exists,
								// ContenuId is left unchanged.
								if (!opeDetail.GroupeContenantsId.IsNullOrEmpty())
								{
									opeDetail.ContenusDuGroupe.Add(contenuId);
								}
								else
								{
									opeDetail.ContenuId = contenuId;
									break;
								}
							}
						}

						// Without this clear, the next detail would add a second parameter with
						// the same names to the command.
						dbCommand.Parameters.Clear();
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Inserts a detail row for an operation, then its content links, then its collaborator
		/// links.
		/// </summary>
		static void AjouterOpeDetail(OpeDetail opeDetail, Guid operationId, BusinessResult br)
		{
			string sql = @"INSERT INTO Cuverie.OpeDetail(Id, GroupeContenantsId, OperationId, DomaineId, Dose, Quantite, Observations) VALUES(@ID, @GROUPECONTENANTSID, @OPERATIONID, @DOMAINEID, @DOSE, @QUANTITE, @OBSERVATIONS)";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.Id.ParameterName, opeDetail.Id));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.GroupeContenantsId.ParameterName, opeDetail.GroupeContenantsId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.OperationId.ParameterName, operationId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.Dose.ParameterName, opeDetail.Dose));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.Quantite.ParameterName, opeDetail.Quantite));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.Observations.ParameterName, opeDetail.Observations));

					dbCommand.ExecuteNonQuery();
				}

				// A group detail gets one link per content in ContenusDuGroupe, and an empty group
				// writes none. Any other detail must have ContenuId set, because ContenuId.Value
				// throws on a null value.
				if (!opeDetail.GroupeContenantsId.IsNullOrEmpty())
				{
					foreach (var contenuId in opeDetail.ContenusDuGroupe)
					{
						AjouterLienOpeDetailContenu(opeDetail.Id, contenuId, br);
						if (!br.IsSuccess)
							break;
					}
				}
				else
				{
					AjouterLienOpeDetailContenu(opeDetail.Id, opeDetail.ContenuId.Value, br);
				}

				if (br.IsSuccess)
				{
					AjouterLiensOpeDetailCollaborateurs(opeDetail.Id, opeDetail.Collaborateurs, br);
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Inserts a single OpeDetailContenu row that links one content to one detail in the
		/// current domain.
		/// </summary>
		static void AjouterLienOpeDetailContenu(Guid opeDetailId, Guid contenuId, BusinessResult br)
		{
			string sql = @"INSERT INTO Cuverie.OpeDetailContenu(ContenuId, OpeDetailId, DomaineId) VALUES(@CONTENUID, @OPEDETAILID, @DOMAINEID)";

			using (var session = new GCDataAccessSession(br, typeof(InterventionDAL)))
			{
				using (var dbCommand = session.CreateSqlCommand(sql))
				{
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailContenu.ContenuId.ParameterName, contenuId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailContenu.OpeDetailId.ParameterName, opeDetailId));
					dbCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					dbCommand.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}
	}
}
