/*
 * Reads and writes measurement criteria in the Cuverie.CritereMesure table, scoped to the current
 * domain. Each public method opens its own GCDataAccessSession tied to the caller's
 * BusinessResult. It calls Complete only when that result is still a success. Loading builds a
 * filtered SELECT and maps each row through CreerCritereMesureDepuisDataReader. The write methods
 * reuse one command per batch, adding the parameters again for each item and clearing them after
 * it runs. Updating falls back to inserting the items whose UPDATE changed no row, through
 * AjouterCriteresMesures.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Linq;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
	/// <summary>
	/// Gère les crit_res de mesure dans la couche DAL.
	/// </summary>
	public static class CritereMesureDAL
	{
		/// <summary>
		/// Charge les crit_res de mesures par type de mesure.
		/// </summary>
		/// <param name="filtre">Filtre des crit_res à charger.</param>
		/// <param name="br">Objet de stockage des erreurs et/ou messages.</param>
		/// <returns>Les crit_res de mesures.</returns>
		public static List<CritereMesure> ChargerCriteresMesuresParTypeMesure(CritereMesureLookupFilter filtre, BusinessResult br)
		{
            // Only br is required; filtre may be null, which loads the whole domain.
            Requires.NotNull(br, "br");
            List<CritereMesure> listeCriteresMesures = new List<CritereMesure>();
            using (GCDataAccessSession ds = new GCDataAccessSession(br, typeof(CritereMesureDAL)))
            {
                // Slot {0} takes extra JOIN clauses and slot {1} takes extra AND conditions.
                // Libelle is computed: a criterion without DonneeSystemeId keeps its stored label,
                // and a system criterion gets the label that Commun.RenvoyerLibelle resolves from
                // the resource for the client's country and language.
                const string req = @"SELECT 
										cm.Id, 
										cm.Code, 
										cm.TypeCritereMesureId, 
										cm.UniteMesureId, 
										cm.SeuilMin, 
										cm.SeuilMax, 
										cm.Delta, 
										cm.EstCalculable, 
                                        cm.ValeurMin, 
                                        cm.ValeurMax,
                                        cm.DonneeSystemeId, 
										Libelle = CASE 
													WHEN cm.DonneeSystemeId IS NULL 
														THEN cm.Libelle 
													ELSE Commun.RenvoyerLibelle(Ds.ResourceId, @PAYSID, @LANGUEID) 
													END
									FROM Cuverie.CritereMesure AS cm 
									LEFT JOIN Cuverie.DonneeSysteme ds 
											ON cm.DonneeSystemeId = ds.Id {0} 
									WHERE cm.DomaineId = @DOMAINEID {1} 
									ORDER BY cm.Code";
                // Both builders stay empty when no filter part applies, so string.Format leaves
                // the plain domain query with nothing in either slot.
                StringBuilder join = new StringBuilder();
                StringBuilder condition = new StringBuilder();

                if (filtre != null)
                {
                    if (filtre.TypeCritereMesureId != null)
                    {
                        // SqlHelperCV turns the filter value into the text placed inside IN (...).
                        // An empty result adds no condition, so the query never gets an empty IN
                        // list.
                        string ids = SqlHelperCV.EnumererEnClauseIn(filtre.TypeCritereMesureId.Value);
                        if (!string.IsNullOrEmpty(ids))
                        {
                            condition.AppendFormat(" AND cm.TypeCritereMesureId IN ({0})", ids);
                        }
                    }

                    if (filtre.TypeMesureId != null)
                    {
                        string ids = SqlHelperCV.EnumererEnClauseIn(filtre.TypeMesureId.Value);
                        if (!string.IsNullOrEmpty(ids))
                        {
                            // The measure type is not a column of CritereMesure, so it is reached
                            // through TypeCritereMesure. The join is added only together with this
                            // condition, so the tcm alias exists only when the condition refers to
                            // it.
                            join.Append(" INNER JOIN Cuverie.TypeCritereMesure AS tcm ON (cm.TypeCritereMesureId = tcm.Id)");
                            condition.AppendFormat(CultureInfo.InvariantCulture, " AND tcm.TypeMesureId IN ({0})", ids);
                        }
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filtre.CriteresMesuresAIgnorer))
                    {
                        // Each id is quoted and joined with "', '". For example, two ids g1 and g2
                        // give " AND cm.ID NOT IN ('g1', 'g2')". This branch runs only when the
                        // collection has at least one element.
                        condition.AppendFormat(CultureInfo.InvariantCulture, " AND cm.ID NOT IN ('{0}')", string.Join("', '", filtre.CriteresMesuresAIgnorer.Select(id => id.ToString()).ToArray()));
                    }
                }

                // join fills {0} and condition fills {1}, in that order.
                using (DataAccessCommand command = ds.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, req, join, condition)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The country and language parameters are read only by the label CASE, but the
                    // query text always contains them, so both must always be supplied.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient()));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row is mapped by column name, so the SELECT list must keep
                            // every column that CreerCritereMesureDepuisDataReader reads.
                            listeCriteresMesures.Add(CreerCritereMesureDepuisDataReader(dataReader));
                        }
                    }
                }

                // If an error was recorded in br during the read, Complete is skipped and the
                // session is disposed without it.
                if (br.IsSuccess)
                {
                    ds.Complete();
                }
            }

            return listeCriteresMesures;
		}

		/// <summary>
		/// Inserts every criterion in one session, one INSERT per item, through a single reused
		/// command. The domain comes from CVInfos, not from the entity, and the inserted columns do
		/// not include DonneeSystemeId.
		/// </summary>
		public static void AjouterCriteresMesures(IEnumerable<CritereMesure> criteresMesures, BusinessResult br)
		{
			Requires.NotNull(criteresMesures, "criteresMesures");
			Requires.NotNull(br, "br");

            using (GCDataAccessSession ds = new GCDataAccessSession(br, typeof(CritereMesureDAL)))
			{
                string reqInsert = "INSERT INTO Cuverie.CritereMesure" +
                            " (Id, Code, Libelle, TypeCritereMesureId, UniteMesureId, SeuilMin, SeuilMax, Delta, EstCalculable, DomaineId, ValeurMin, ValeurMax)"
                            + "VALUES (@Id, @Code, @Libelle, @TypeCritereMesureId, @UniteMesureId, @SeuilMin, @SeuilMax, @Delta, @EstCalculable, @DomaineId, @ValeurMin, @ValeurMax)";
				
                // The command is created once, so each loop pass must add its own parameters and
                // clear them after running.
                using (DataAccessCommand command = ds.CreateSqlCommand(reqInsert))
				{
					foreach (CritereMesure critereMesure in criteresMesures)
					{
						// Pas de compte rendu des modif car la table n'a pas de date de creation
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Id.ParameterName, critereMesure.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Code.ParameterName, critereMesure.Code));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Libelle.ParameterName, critereMesure.Libelle));
                        // The enum is stored as its data value. CreerCritereMesureDepuisDataReader
                        // converts that value back with GetValueOfEnum.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.TypeCritereMesureId.ParameterName, EnumHelper.GetDataValue<TypeCritereMesureEnum>(critereMesure.TypeCritereMesureId)));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.UniteMesureId.ParameterName, critereMesure.UniteMesureId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.SeuilMin.ParameterName, critereMesure.SeuilMin));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.SeuilMax.ParameterName, critereMesure.SeuilMax));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Delta.ParameterName, critereMesure.Delta));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.EstCalculable.ParameterName, critereMesure.EstCalculable));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.ValeurMin.ParameterName, critereMesure.ValeurMin));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.ValeurMax.ParameterName, critereMesure.ValeurMax));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
						
						command.ExecuteNonQuery();
						// Without this clear, the next item would add a second parameter with each
						// name.
						command.Parameters.Clear();
					}
				}

				if (br.IsSuccess)
				{
					ds.Complete();
				}
			}
		}

		/// <summary>
		/// Updates each criterion by domain and Id. Items whose UPDATE changes no row are collected
		/// and inserted afterwards, inside the same using block, before Complete is decided.
		/// </summary>
		public static void ModifierCriteresMesures(IEnumerable<CritereMesure> criteresMesures, BusinessResult br)
		{
			Requires.NotNull(criteresMesures, "criteresMesures");
			Requires.NotNull(br, "br");

			// Holds the items that the UPDATE did not find; they are inserted after the loop.
			List<CritereMesure> criteresMesuresAAjouter = new List<CritereMesure>();
            using (GCDataAccessSession ds = new GCDataAccessSession(br, typeof(CritereMesureDAL)))
			{
                string reqUpdate = "UPDATE Cuverie.CritereMesure" +
                                   " SET Libelle = @Libelle, " +
                                   "Code = @Code, " +
                                   "TypeCritereMesureId = @TypeCritereMesureId, " +
                                   "DonneeSystemeId = @DonneeSystemeId, " +
                                   "UniteMesureId = @UniteMesureId, " +
                                   "SeuilMin = @SeuilMin, " +
                                   "SeuilMax = @SeuilMax, " +
                                   "Delta = @Delta, " +
                                   "EstCalculable = @EstCalculable, " +
                                   "ValeurMin = @ValeurMin, " +
                                   "ValeurMax = @ValeurMax " +
                                   "WHERE DomaineId=@DOMAINEID AND Id = @Id ";
				
                using (DataAccessCommand command = ds.CreateSqlCommand(reqUpdate))
				{
					foreach (CritereMesure critereMesure in criteresMesures)
					{
						// The domain is set here through SetParam with GCService, while inserts
						// and reads take it from CVInfos.
						command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
						command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Id.ParameterName, critereMesure.Id));
						// Si le crit_re est un crit_re syst_me, alors son libell_ n'est pas significatif
						// Sinon on met  jour les infos du crit_re
						if (!string.IsNullOrEmpty(critereMesure.DonneeSystemeId))
						{
                            // A system criterion stores an empty label, because the SELECT
                            // replaces it with the resource label whenever DonneeSystemeId is set.
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Libelle.ParameterName, string.Empty));
						}
						else
						{
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Libelle.ParameterName, critereMesure.Libelle));
						}

                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Code.ParameterName, critereMesure.Code));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.TypeCritereMesureId.ParameterName, EnumHelper.GetDataValue<TypeCritereMesureEnum>(critereMesure.TypeCritereMesureId)));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.DonneeSystemeId.ParameterName, critereMesure.DonneeSystemeId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.UniteMesureId.ParameterName, critereMesure.UniteMesureId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.SeuilMin.ParameterName, critereMesure.SeuilMin));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.SeuilMax.ParameterName, critereMesure.SeuilMax));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Delta.ParameterName, critereMesure.Delta));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.EstCalculable.ParameterName, critereMesure.EstCalculable));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.ValeurMin.ParameterName, critereMesure.ValeurMin));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.ValeurMax.ParameterName, critereMesure.ValeurMax));

						// Si aucun enregistrement n'a t mis  jour, c'est que c'tait un crit_re de type EXTENSION dj prsent
						// On l'ajoute  la liste des crit_res de mesure  ajouter.
                        if (command.ExecuteNonQuery().CommandResult <= 0)
						{
							// For example, with criteria A (already in the table) and B (not in
							// it), A's UPDATE reports 1 and is kept as is, while B's reports 0 and
							// B is added here for insertion.
							criteresMesuresAAjouter.Add(critereMesure);
						}
						
						command.Parameters.Clear();
					}
				}

				// AjouterCriteresMesures receives the same br and opens its own session, nested in
				// this one.
				if (criteresMesuresAAjouter.Count > 0)
				{
					AjouterCriteresMesures(criteresMesuresAAjouter, br);
				}

				if (br.IsSuccess)
				{
					ds.Complete();
				}
			}
		}

		/// <summary>
		/// Deletes each given Id in the current domain, one statement per Id. An Id with no
		/// matching row simply deletes nothing.
		/// </summary>
		public static void SupprimerCriteresMesures(IEnumerable<Guid> criteresMesuresIds, BusinessResult br)
		{
			Requires.NotNull(criteresMesuresIds, "criteresMesuresIds");
			Requires.NotNull(br, "br");

            using (GCDataAccessSession ds = new GCDataAccessSession(br, typeof(CritereMesureDAL)))
			{
                const string reqDelete = @"DELETE FROM Cuverie.CritereMesure WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                using (DataAccessCommand command = ds.CreateSqlCommand(reqDelete))
				{
					foreach (Guid critereMesureId in criteresMesuresIds)
					{
                        // Each delete runs inside a GCDataAccessSessionDelete scope built from the
                        // session, the command, the schema, the table and the Id. The scope is
                        // disposed only after the parameters are cleared.
                        using (new GCDataAccessSessionDelete(ds, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.CritereMesure, critereMesureId))
						{
							command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritereMesure.Id.ParameterName, critereMesureId));
							
							command.ExecuteNonQuery();
							command.Parameters.Clear();
						}
					}
				}

				if (br.IsSuccess)
				{
					ds.Complete();
				}
			}
		}
		#region Fonctions privées

		/// <summary>
		/// Lit les informations d'un crit_re de mesure depuis le DataReader.
		/// </summary>
        /// <param name="dataReader">Le dataReader contenant les informations demandées.</param>
		/// <returns>Un crit_re de mesure.</returns>
		static internal CritereMesure CreerCritereMesureDepuisDataReader(DataAccessReaderResult dataReader)
		{
			// The reader must expose every column read here, including DonneeSystemeId and the
			// computed Libelle. Nullable columns map to nullable properties, and
			// TypeCritereMesureId is read as text and converted to TypeCritereMesureEnum.
			return new CritereMesure
			       	{
			       		Id = dataReader.GetGuidValue("Id"),
						Code = dataReader.GetStringValue("Code"),
						DonneeSystemeId = dataReader.GetStringValue("DonneeSystemeId"),
						TypeCritereMesureId = dataReader.GetStringValue("TypeCritereMesureId").GetValueOfEnum<TypeCritereMesureEnum>(),
						Libelle = dataReader.GetStringValue("Libelle"),
						UniteMesureId = dataReader.GetNullableValue<Guid>("UniteMesureId"),
						SeuilMin = dataReader.GetNullableValue<Double>("SeuilMin"),
						SeuilMax = dataReader.GetNullableValue<Double>("SeuilMax"),
						Delta = dataReader.GetNullableValue<Double>("Delta"),
						EstCalculable = dataReader.GetNullableValue<Boolean>("EstCalculable"),
						ValeurMin = dataReader.GetNullableValue<Double>("ValeurMin"),
						ValeurMax = dataReader.GetNullableValue<Double>("ValeurMax"),
			       	};
		}

		#endregion
	}
}
