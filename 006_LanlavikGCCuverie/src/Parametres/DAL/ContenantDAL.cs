/*
 * Reads and writes containers in Cuverie.Contenant, always scoped to the domain returned by
 * CVInfos.RenvoyerDomaineId(). Each public method opens its own GCDataAccessSession tied to a
 * BusinessResult, builds a parameterized SQL command, runs it, and calls session.Complete() only
 * if that result is still successful. Single-row reads pass the reader to
 * ChargerContenantDepuisDataReader, which maps columns onto any IContenant type. The code checks
 * query both Contenant and GroupeContenants, so a code is compared against containers and
 * container groups alike. The methods share no state, and callers need not call them in any
 * particular order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Cuverie;


namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
	public static class ContenantDAL
	{
		#region Chargement

		/// <summary>
		/// Chargement d'un contenant dont la clé est exactement "contenantId".
		/// </summary>
		/// <param name="contenantId">Identifiant du contenant souhaité.</param>
		/// <param name="br">Résultat de la méthode.</param>
		/// <returns>Instance contenant les informations relatives au contenant trouvé; renvoi Null si le contenant demandé n'est pas trouvé.</returns>
		public static T ChargerContenantParId<T>(Guid contenantId, BusinessResult br) where T : IContenant, new()
		{
			// Stays default(T), which is null for a class type, when no row matches the domain and
			// Id.
			T contenantResultat = default(T);

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				// The INNER JOIN with VueContenantIdEstSurUnPlan supplies the EstSurUnPlan column
				// that the mapper reads. It also means that a container with no matching row in
				// that view is not returned.
				string sqlCommand = "SELECT cont.Id, cont.EtatOrigineId, cont.BatimentId, cont.DomaineId, cont.SocieteId, cont.FournisseurId, cont.DepotId, cont.Code, "
						  + " cont.Capacite, cont.DtPremUti, cont.DtReforme, cont.Stockage, cont.Vinification, cont.Observations, surPlan.EstSurUnPlan "
						  + " FROM Cuverie.Contenant cont INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cont.DomaineId) AND (surPlan.Id = cont.Id) "
						  + " WHERE (cont.DomaineId = @DOMAINEID) AND (cont.Id = @CONTENANTID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		   CVInfos.RenvoyerDomaineId()));

					command.Parameters.Add(SqlParameterHelper
											.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
														  contenantId));

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						// Only the first row is read, because the row is selected by domain and
						// Id.
						if (reader.Read())
						{
							contenantResultat = ChargerContenantDepuisDataReader<T>(reader);
						}
					}
				}

				// If an earlier step marked br as failed, the session is disposed without
				// Complete().
				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return contenantResultat;
		}

		#endregion

		#region Manipulation de données

		/// <summary>
		/// Inserts one container using the Id already held by the caller, because no key is
		/// generated here. EstSurUnPlan is not written, because it comes from the view when the
		/// container is read.
		/// </summary>
		public static void AjouterContenant(IContenant contenant, BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				string sqlCommand = "INSERT INTO Cuverie.Contenant"
					+ "(Id, EtatOrigineId, BatimentId, DomaineId, SocieteId, FournisseurId, DepotId, Code, Capacite, DtPremUti, "
					+ "DtReforme, Stockage, Vinification, Observations) "
					+ "VALUES"
					+ "(@CONTENANTID, @ETATORIGINEID, @BATIMENTID, @DOMAINEID, @SOCIETEID, @FOURNISSEURID, @DEPOTID, @CODE, @CAPACITE, "
					+ "@DTPREMUTI, @DTREFORME, @STOCKAGE, @VINIFICATION, @OBSERVATIONS)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
																	   contenant.Id));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.EtatOrigineId.ParameterName,
																		   contenant.EtatOrigineId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.BatimentId.ParameterName,
																		  contenant.BatimentId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		  CVInfos.RenvoyerDomaineId()));

					// The entity's EntrepriseId goes into the SocieteId column, matching the
					// mapping back in ChargerContenantDepuisDataReader.
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.SocieteId.ParameterName,
																		  contenant.EntrepriseId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.FournisseurId.ParameterName,
																		  contenant.FournisseurId));

					// LieuId is stored in DepotId. The reader maps DepotId back to LieuId.
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DepotId.ParameterName,
																		  contenant.LieuId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Code.ParameterName,
																		  contenant.Code));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Capacite.ParameterName,
																		  contenant.Capacite));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DtPremUti.ParameterName,
																		  contenant.DtPremUti));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DtReforme.ParameterName,
																		  contenant.DtReforme));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Stockage.ParameterName,
																		  contenant.Stockage));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Vinification.ParameterName,
																		  contenant.Vinification));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Observations.ParameterName,
																		  contenant.Observations));

					command.ExecuteNonQuery();
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		/// <summary>
		/// Modification d'en Contenant avec toutes les informations pertinentes.
		/// </summary>
		/// <param name="contenant">Contenant à modifier.</param>
		/// <param name="br">Résultat.</param>
		/// <returns>Indique si la modification a modifié les données.</returns>
		public static bool ModifierContenant(IContenant contenant, BusinessResult br)
		{
			// Despite its name, this becomes true whenever the UPDATE reports at least one
			// affected row. It stays false when nothing matched.
			bool memeDonnees = false;

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				// The WHERE clause uses both domain and Id, so an Id from another domain updates
				// nothing and the method returns false.
				string sqlCommand = "UPDATE Cuverie.Contenant "
					+ "SET EtatOrigineId = @ETATORIGINEID, BatimentId = @BATIMENTID,SocieteId = @SOCIETEID, FournisseurId = @FOURNISSEURID,DepotId = @DEPOTID,Code = @CODE, "
					+ "Capacite = @CAPACITE,DtPremUti = @DTPREMUTI,DtReforme = @DTREFORME, Stockage = @STOCKAGE,Vinification = @VINIFICATION,Observations = @OBSERVATIONS "
					+ "WHERE (DomaineId = @DOMAINEID) AND (Id = @CONTENANTID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.EtatOrigineId.ParameterName,
																		   contenant.EtatOrigineId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.BatimentId.ParameterName,
																		  contenant.BatimentId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.SocieteId.ParameterName,
																		  contenant.EntrepriseId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.FournisseurId.ParameterName,
																		  contenant.FournisseurId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DepotId.ParameterName,
																		  contenant.LieuId));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Code.ParameterName,
																		  contenant.Code));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Capacite.ParameterName,
																		  contenant.Capacite));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DtPremUti.ParameterName,
																		  contenant.DtPremUti));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DtReforme.ParameterName,
																		  contenant.DtReforme));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Stockage.ParameterName,
																		  contenant.Stockage));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Vinification.ParameterName,
																		  contenant.Vinification));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Observations.ParameterName,
																		  contenant.Observations));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		  CVInfos.RenvoyerDomaineId()));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
																		  contenant.Id));

					// Example: for a container Id that is not in the current domain, CommandResult
					// is 0, so the method returns false. Whether or not the row exists, br is not
					// marked as failed by this code.
					memeDonnees = (command.ExecuteNonQuery().CommandResult > 0);
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return memeDonnees;
		}

		/// <summary>
		/// Suppression du contenant dont l'identifiant est exactement "contenantId". Si le contenant n'existe pas aucune exception n'est envoyée.
		/// </summary>
		/// <param name="contenantId">Identifiant du contenant à supprimer.</param>
		/// <param name="br">Résultat.</param>
		public static void SupprimerContenantParId(Guid contenantId, BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				string sqlCommand = "DELETE FROM Cuverie.Contenant WHERE (DomaineId = @DOMAINEID) AND (Id = @CONTENANTID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					// The GCDataAccessSessionDelete wraps the session, the command, and the
					// schema, table and Id of the row. It is created before the parameters are
					// added and disposed after ExecuteNonQuery, so its lifetime encloses the
					// DELETE.
					using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(
																session, command,
														   CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Contenant,
														   contenantId))
					{
						command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		   CVInfos.RenvoyerDomaineId()));

						command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
																			   contenantId));

						command.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}
		}

		#endregion

		#region Test

		//Existence du code du contenant donné pour un autre contenant ou groupe de contenants
		public static bool ExisterCodeContenant(IContenantBase contenant, BusinessResult br)
		{
			// Le code est-il déjà utilisé?
			bool memeCode = false;

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				// The UNION covers both containers and container groups. "Id <> @CONTENANTID"
				// excludes the entity being checked, so saving an existing container with its own
				// unchanged code does not count as a duplicate. A new container with a fresh Id
				// excludes nothing.
				string sqlCommand = "SELECT Id FROM Cuverie.Contenant WHERE (DomaineId = @DOMAINEID) "
					+ "AND (Code = @CODE) AND (Id <> @CONTENANTID) "
					+ "UNION SELECT Id FROM Cuverie.GroupeContenants WHERE (DomaineId = @DOMAINEID) "
					+ "AND (Code = @CODE) AND (Id <> @CONTENANTID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																					  CVInfos.RenvoyerDomaineId()));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
																						contenant.Id));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Code.ParameterName,
																						contenant.Code));

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						// The result is true as soon as one row exists, whichever of the two
						// tables it came from.
						memeCode = dr.Read();
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return memeCode;
		}

		/// <summary>
		/// Returns true in Value when any container or group code in the domain starts with
		/// codeATester. The out value is the highest integer that follows the last underscore among
		/// those codes. Unlike the other methods, this one creates its own BusinessResult, so
		/// failures are reported through the returned object.
		/// </summary>
		public static BusinessResult<bool> ExisterCodeContenantEtRetourCompteur(string codeATester, out Int32 compteur)
		{
			BusinessResult<bool> memeCode = new BusinessResult<bool>();

			// The counter stays 0 when nothing matches or when no matched code ends in a parsable
			// number.
			compteur = 0;
			string sqlCommand = "SELECT Code FROM Cuverie.Contenant WHERE DomaineId = @DOMAINEID AND Code LIKE @CODE " +
								"UNION SELECT Code FROM Cuverie.GroupeContenants" +
							   " WHERE DomaineId = @DOMAINEID AND Code LIKE @CODE ";

			using (GCDataAccessSession session = new GCDataAccessSession(memeCode, typeof(ContenantDAL)))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
					// The "%" makes this a prefix match. LIKE treats the "_" and "%" characters
					// inside codeATester as wildcards as well, so a "_" matches any single
					// character.
					command.SetParam("CODE", codeATester + "%");

					using (DataAccessReaderResult dr = command.ExecuteReader())
					{
						List<Int32> listeCompteur = new List<int>();
						while (dr.Read())
						{
							// Value becomes true for any matching row, even one whose code has no
							// numeric suffix.
							memeCode.Value = true;
							string code = (string)dr[0];
							// Example: if codeATester is "CUVE" and the matches are "CUVE",
							// "CUVE_2", "CUVE_10" and "CUVE_A", then "CUVE" is skipped because it
							// has no underscore. "CUVE_A" fails TryParse, and the list becomes [2,
							// 10], so compteur ends at 10.
							Int32 indexPosition = code.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
							if (indexPosition != -1)
							{
								// Only the text after the last underscore is parsed, so "A_B_3"
								// yields 3.
								code = code.Substring(indexPosition + 1);
								Int32 compteurSuffixe;
								if (Int32.TryParse(code, out compteurSuffixe))
								{
									listeCompteur.Add(compteurSuffixe);
								}
							}
						}

						// This guard is needed because Max() throws on an empty sequence. Without
						// it, any set of matches that lacked numeric suffixes would raise an
						// exception.
						if (!listeCompteur.IsNullOrEmpty())
						{
							compteur = listeCompteur.Max();
						}
					}
				}

				if (memeCode.IsSuccess)
				{
					session.Complete();
				}
			}

			return memeCode;
		}

		/// <summary>
		/// Lists the codes of every container in the domain in reader order. Group codes are not
		/// included, and the list is empty when the domain has no container.
		/// </summary>
		public static List<string> ChargerCodesContenants(BusinessResult br)
		{
			List<string> listeContenant = new List<string>();

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				// Id is selected, but only Code is added to the list.
				string sqlCommand = "SELECT Id, Code FROM Cuverie.Contenant WHERE (DomaineId = @DOMAINEID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		   CVInfos.RenvoyerDomaineId()));

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							listeContenant.Add(reader.GetStringValue("Code"));
						}
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return listeContenant;
		}

		/// <summary>
		/// Returns string.Empty rather than null when no container with this Id exists in the
		/// domain.
		/// </summary>
		public static string DonnerCodeContenant(Guid contenantId, BusinessResult br)
		{
			string codeContenant = string.Empty;

			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ContenantDAL)))
			{
				// Unlike ExisterCodeContenant, this query looks only at containers, not at groups.
				string sqlCommand = "SELECT Code FROM Cuverie.Contenant WHERE (DomaineId = @DOMAINEID) AND (Id = @CONTENANTID)";

				using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
				{
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
																		   CVInfos.RenvoyerDomaineId()));

					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName,
																		   contenantId));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							codeContenant = reader.GetStringValue("Code");
						}
					}
				}

				if (br.IsSuccess)
				{
					session.Complete();
				}
			}

			return codeContenant;
		}

		#endregion

		#region Méthodes tierces

		/// <summary>
		/// Builds an Id-to-Code map with three branches. More than one Id filters through a
		/// table-valued join, exactly one Id uses a plain equality, and a null or empty list
		/// returns every container of the domain, not an empty map.
		/// </summary>
		public static BusinessResult<Dictionary<Guid, string>> ChargerCodesContenantsDepuisListeId(List<Guid> listeContenantId)
		{
			BusinessResult<Dictionary<Guid, string>> dictResult = new BusinessResult<Dictionary<Guid, string>>();
			dictResult.Value = new Dictionary<Guid, string>();

			using (GCDataAccessSession session = new GCDataAccessSession(dictResult, typeof(ContenantDAL)))
			{
				// The command starts with empty text because the final SQL depends on the branch
				// taken. CommandText is assigned only after all parameters are set.
				using (DataAccessCommand command = session.CreateSqlCommand(""))
				{
					string sqlCommand = "SELECT Contenant.Id, Contenant.Code FROM Cuverie.Contenant";
					if (!listeContenantId.IsNullOrEmpty() && listeContenantId.Count > 1)
					{
						// Rows are kept only when both the domain and the Id appear in the
						// @LISTEID table parameter built from the list.
						sqlCommand += " INNER JOIN @LISTEID LISTEID ON LISTEID.DomainId=Contenant.DomaineId AND LISTEID.[Value]=Contenant.Id ";
						sqlCommand += " WHERE (Contenant.DomaineId = @DOMAINEID) ";
						// The table parameter is added only in this branch, because the other two
						// SQL texts do not reference @LISTEID.
						command.SetParam(listeContenantId.AlimenterSqlParameterpourJointureTypeTableDomainGuid("LISTEID"));
					}
					else
					{
						if (!listeContenantId.IsNullOrEmpty() && listeContenantId.Count == 1)
						{
							// Unqualified column names are safe here because this branch has no
							// join.
							sqlCommand += " WHERE (DomaineId = @DOMAINEID) AND (Id = @CONTENANTID)";
							command.SetParam("CONTENANTID", listeContenantId[0]);
						}
						else
						{
							sqlCommand += " WHERE (DomaineId = @DOMAINEID)";
						}
					}

					// The domain parameter is added in all three branches, because each SQL text
					// filters on @DOMAINEID.
					command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId());

					command.CommandText = sqlCommand;

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// Entries are keyed by container Id, so the map contains only Ids that
							// were found. Requested Ids that have no row in the domain are simply
							// absent.
							dictResult.Value.Add(reader.GetGuidValue("Id"), reader.GetStringValue("Code"));
						}
					}
				}

				if (dictResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return dictResult;
		}

		#endregion

		#region Méthodes internes

		#region Chargement

		/// <summary>
		/// Expects every column it reads to be present in the reader, including EstSurUnPlan, which
		/// ChargerContenantParId obtains from the joined view. BatimentId, FournisseurId,
		/// DtReforme, Stockage and Vinification are read as nullable values, while the other typed
		/// columns are read with GetValue.
		/// </summary>
		internal static T ChargerContenantDepuisDataReader<T>(IDataReader dataReader) where T : IContenant, new()
		{
			T contenantResultat = new T();

			contenantResultat.Id = dataReader.GetValue<Guid>("Id");
			// EtatOrigineId is read as a string, unlike the other identifiers, which are read as
			// Guid values.
			contenantResultat.EtatOrigineId = dataReader.GetStringValue("EtatOrigineId");
			contenantResultat.BatimentId = dataReader.GetNullableValue<Guid>("BatimentId");
			// SocieteId is mapped to EntrepriseId, mirroring the insert and the update.
			contenantResultat.EntrepriseId = dataReader.GetValue<Guid>("SocieteId");
			contenantResultat.FournisseurId = dataReader.GetNullableValue<Guid>("FournisseurId");
			// DepotId is mapped to LieuId.
			contenantResultat.LieuId = dataReader.GetValue<Guid>("DepotId");
			contenantResultat.Code = dataReader.GetStringValue("Code");
			contenantResultat.Capacite = dataReader.GetValue<decimal>("Capacite");
			contenantResultat.DtPremUti = dataReader.GetValue<DateTime>("DtPremUti");
			contenantResultat.DtReforme = dataReader.GetNullableValue<DateTime>("DtReforme");
			contenantResultat.Stockage = dataReader.GetNullableValue<Boolean>("Stockage");
			contenantResultat.Vinification = dataReader.GetNullableValue<Boolean>("Vinification");
			contenantResultat.Observations = dataReader.GetStringValue("Observations");
			// EstSurUnPlan is not a column of Cuverie.Contenant, so any SELECT feeding this method
			// must provide it, as the join in ChargerContenantParId does.
			contenantResultat.EstSurUnPlan = dataReader.GetValue<bool>("EstSurUnPlan");

			return contenantResultat;
		}

		#endregion

		#endregion
	}
}
