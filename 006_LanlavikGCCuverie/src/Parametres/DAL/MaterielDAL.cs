/*
 * Reads, inserts, updates and deletes rows of the Cuverie.Materiel table. It also answers
 * questions about how a materiel is used elsewhere: the code of an intervention model that uses
 * it, the latest dates it appears in maintenance, maintenance details, harvest lots and
 * operations, and whether its code or label is already taken. Every public method opens its own
 * GCDataAccessSession bound to the caller's BusinessResult and runs one parameterised SQL command
 * restricted to the current domain. It calls Complete on the session only when that result still
 * reports success. Both loading methods turn rows into Materiel objects through one internal
 * mapper, so its column names must stay in step with their SELECT lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Interventions.DAL;
namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
	/// <summary>
	///  Classe de table/méthodes ADO.NET de la couche DataAccess
	/// </summary>
	public static class MaterielDAL
	{
		/// <summary>
		/// Méthode ADO.NET de chargement de l'objet Materiel
		/// </summary>
		/// <param name="materielId">L'identifiant du Materiel à  charger</param>
		/// <param name="br">Le résultat business</param>
		/// <returns>Un Objet Materiel</returns>
		public static Materiel ChargerMaterielParId(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
		{
			Materiel materiel = null;
			// The session is tied to br. Complete is called only when br.IsSuccess is still true
			// after the command, so a failure recorded in br leaves the session disposed without
			// completion. The same pattern is repeated in every method below.
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				string sqlRead = "SELECT Id, TypeMaterielId, CategorieMaterielId, FournisseurId, Code, Libelle, Marque, DtAchat, DtReforme, Observations FROM Cuverie.Materiel " +
								 "WHERE DomaineId=@DOMAINEID AND Id = @Id " +
								 "";
				using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
				{
					// The domain is bound through SetParam with GCService.RenvoyerDomaine, while
					// the filtered listing and the insert bind it through
					// CVInfos.RenvoyerDomaineId as a named parameter.
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materielId));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						// The query filters on Id within the domain, and only the first row is
						// read. When nothing matches, materiel stays null and null is returned.
						if (reader.Read())
							materiel = MaterielDAL.ChargerMaterielDepuisDataReader(reader);
					}
				}

				if (br.IsSuccess)
					session.Complete();
			}

			return materiel;
		}

		/// <summary>
		/// Méthode ADO.NET de chargement des objets Materiels
		/// </summary>
		/// <param name="br">Le résultat business</param>
		/// <returns>Une liste d'Objets Materiel</returns>
		public static List<Materiel> ChargerMateriels(Lanlavik.Data.BusinessResult br)
		{
			// A null filter skips every extra condition in ChargerMaterielsAvecFiltre, so all
			// materiels of the current domain come back ordered by Code.
			return ChargerMaterielsAvecFiltre(null, br);
		}

		/// <summary>
		/// Méthode ADO.NET de chargement des objets Materiels
		/// </summary>
		/// <param name="filtre">Les filtres</param>
		/// <param name="br">Le résultat business</param>
		/// <returns>Une liste d'Objets Materiel</returns>
		public static List<Materiel> ChargerMaterielsAvecFiltre(MaterielLookupFilter filtre, Lanlavik.Data.BusinessResult br)
		{
			List<Materiel> mats = new List<Materiel>();
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				// {0} receives only the generated AND conditions built below, which contain
				// parameter names and never values. Every value is bound separately as a command
				// parameter.
				string sqlFormat = "SELECT Id, TypeMaterielId, CategorieMaterielId, FournisseurId, Code, Libelle, Marque, DtAchat, DtReforme, Observations FROM Cuverie.Materiel " +
									"WHERE DomaineId = @DomaineId {0} ORDER BY Code";
				StringBuilder sqlWhereClause = new StringBuilder();

				if (filtre != null)
				{
					// An empty type selection returns the empty list at once, before any command
					// is created. This return leaves the session's using block without calling
					// Complete.
					if (EnumerableHelper.IsNullOrEmpty(filtre.TypesMateriels) || filtre.TypesMateriels.Count == 0)
					{
						// Pas de type de Materiel sélectionné -> aucun Materiel à charger
						return mats;
					}

					// One numbered parameter name is generated per selected type, in list order.
					// With two types, for example, the clause becomes " AND TypeMaterielId IN
					// (@TypeMaterielId0, @TypeMaterielId1)". InvariantCulture keeps the index as
					// plain digits whatever the current culture.
					sqlWhereClause.AppendFormat(" AND TypeMaterielId IN ({0})", string.Join(", ", filtre.TypesMateriels.Select((typeMateriel, index) => "@TypeMaterielId" + index.ToString(CultureInfo.InvariantCulture)).ToArray()));

					// The category condition is added only when CategorieId is set, and the same
					// test guards binding its value further down, so the SQL text and its
					// parameters stay paired.
					if (!filtre.CategorieId.IsNullOrEmpty())
						sqlWhereClause.AppendFormat(" AND CategorieMaterielId = {0}",  ParametresSQLParametres.Materiel.CategorieMaterielId.ParameterName);
				}

				// With a null filter the builder is empty and {0} is replaced by nothing, which
				// leaves only the domain condition before ORDER BY Code.
				string sqlRead = string.Format(CultureInfo.InvariantCulture, sqlFormat, sqlWhereClause);

				using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
				{
					// The parameter name produced here must equal @DomaineId as written in
					// sqlFormat.
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
					if (filtre != null)
					{
						// Values are bound in the same order in which their names were generated
						// for the IN clause, so element i of this array fills @TypeMaterielId
						// followed by i. The null-filter case never reaches this loop, and the
						// empty-list case has already returned.
						string[] typesMateriels = filtre.TypesMateriels.ToArray();
						for (int index = 0; index < typesMateriels.Length; index++)
							command.Parameters.Add(SqlParameterHelper.GetParameter("@TypeMaterielId" + index.ToString(CultureInfo.InvariantCulture), typesMateriels[index]));

						if (!filtre.CategorieId.IsNullOrEmpty())
							command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.CategorieMaterielId.ParameterName, filtre.CategorieId));
					} 

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// Rows arrive already sorted by Code, and the list keeps that order.
							mats.Add(ChargerMaterielDepuisDataReader(reader));
						}
					}
				}

				if (br.IsSuccess)
					session.Complete();
			}

			return mats;
		}

		/// <summary>
		/// Méthode ADO.NET d'ajout de l'objet Materiel
		/// </summary>
		/// <param name="materiel">L'Objet de Materiel à  ajouter</param>
		/// <param name="br">Le résultat business</param>
		public static void AjouterMateriel(Materiel materiel, Lanlavik.Data.BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				// DomaineId is not read from the Materiel object. It comes from
				// CVInfos.RenvoyerDomaineId, so the inserted row belongs to the current domain.
				string sqlCreate = "INSERT INTO Cuverie.Materiel (Id, TypeMaterielId, CategorieMaterielId, FournisseurId, Code, Libelle, Marque, DtAchat, DtReforme, Observations, DomaineId) " +
					"VALUES (@Id, @TypeMaterielId, @CategorieMaterielId, @FournisseurId, @Code, @Libelle, @Marque, @DtAchat, @DtReforme, @Observations, @DomaineId)";
				using (DataAccessCommand command = session.CreateSqlCommand(sqlCreate))
				{
					// The Id is taken from the caller's object as is; this method does not
					// generate it.
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materiel.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.TypeMaterielId.ParameterName, materiel.TypeMaterielId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.CategorieMaterielId.ParameterName, materiel.CategorieMaterielId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.FournisseurId.ParameterName, materiel.FournisseurId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Code.ParameterName, materiel.Code));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Libelle.ParameterName, materiel.Libelle));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Marque.ParameterName, materiel.Marque));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.DtAchat.ParameterName, materiel.DtAchat));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.DtReforme.ParameterName, materiel.DtReforme));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Observations.ParameterName, materiel.Observations));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

					// The result of ExecuteNonQuery is discarded, so unlike ModifierMateriel this
					// method returns nothing about the rows affected.
					command.ExecuteNonQuery();
				}

				if (br.IsSuccess)
					session.Complete();
			}
		}

		/// <summary>
		/// Méthode ADO.NET de modification de l'objet Materiel
		/// </summary>
		/// <param name="materiel">L'Objet de Materiel à  modifier</param>
		/// <param name="br">Le résultat business</param>
		/// <returns>True si modifié</returns>
		public static bool ModifierMateriel(Materiel materiel, Lanlavik.Data.BusinessResult br)
		{
			bool modifie = false;
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				// Id and DomaineId appear only in the WHERE clause, so the update cannot change a
				// row's key or move it to another domain. All other stored columns are rewritten
				// from the object.
				string sqlUpdate = "UPDATE Cuverie.Materiel SET TypeMaterielId = @TypeMaterielId, CategorieMaterielId = @CategorieMaterielId, FournisseurId = @FournisseurId, Code = @Code, Libelle = @Libelle, Marque = @Marque, DtAchat = @DtAchat, DtReforme = @DtReforme, Observations = @Observations " +
									"WHERE DomaineId=@DOMAINEID AND Id = @Id " +
									"";
				using (DataAccessCommand command = session.CreateSqlCommand(sqlUpdate))
				{
					// There are two more parameters than columns in the SET list, because the
					// domain and Id drive the WHERE clause.
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materiel.Id));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.TypeMaterielId.ParameterName, materiel.TypeMaterielId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.CategorieMaterielId.ParameterName, materiel.CategorieMaterielId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.FournisseurId.ParameterName, materiel.FournisseurId));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Code.ParameterName, materiel.Code));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Libelle.ParameterName, materiel.Libelle));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Marque.ParameterName, materiel.Marque));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.DtAchat.ParameterName, materiel.DtAchat));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.DtReforme.ParameterName, materiel.DtReforme));
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Observations.ParameterName, materiel.Observations));

					DataAccessCommandResult result = command.ExecuteNonQuery();

					// modifie becomes true only when CommandResult is greater than zero. Otherwise
					// it keeps its initial false, and it is returned whatever br reports.
					modifie = result.CommandResult > 0;
				}

				if (br.IsSuccess)
					session.Complete();
			}

			return modifie;
		}

		/// <summary>
		/// Méthode ADO.NET de suppression de l'objet Materiel
		/// </summary>
		/// <param name="materielId">L'identifiant du Materiel à  supprimer</param>
		/// <param name="br">Le résultat business</param>
		public static void SupprimerMaterielParId(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
		{
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				string sqlDelete = "DELETE FROM Cuverie.Materiel " +
						  "WHERE DomaineId=@DOMAINEID AND Id = @Id " +
						  "";
				using (DataAccessCommand command = session.CreateSqlCommand(sqlDelete))
				{
					// The delete runs inside the scope of a GCDataAccessSessionDelete built from
					// the session, the command, the Cuverie schema constant, the Materiel table
					// constant and the id. That object is disposed right after the command
					// executes and before the session can be completed.
					using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Materiel, materielId))
					{
						command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
						command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materielId));
						command.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
					session.Complete();
			}
		}

		/// <summary>
		/// Méthode ADO.NET: Renvoi le code d'un modèle intervention utilisant le matériel
		/// </summary>
		/// <param name="materielId">Le Materiel à  vérifier</param>
		/// <param name="br">Le résultat business</param>
		/// <returns>Le code du modèle intervention utilisant le matériel</returns>
		public static string DonnerCodeModeleInterventionUtilisant(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
		{
			string result = null;
			using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
			{
				// Each half of the UNION is a TOP 1 without ORDER BY, so which model code comes
				// back is not fixed. UNION merges the halves and drops duplicate codes, and only
				// the first row read is used.
				string sqlRead = "SELECT TOP 1 mi.Code FROM Cuverie.ModeleOperation mo INNER JOIN Cuverie.ModeleIntervention mi ON mo.DomaineId=mi.DomaineId AND mo.ModeleInterventionId=mi.Id " +
								 "WHERE mo.DomaineId=@DOMAINEID AND mo.MaterielId = @MaterielId " +
								 "UNION SELECT TOP 1 mi.Code FROM Cuverie.ModeleOperation mo INNER JOIN Cuverie.ModeleIntervention mi ON mo.DomaineId=mi.DomaineId AND mo.ModeleInterventionId=mi.Id " +
								 "WHERE mo.DomaineId=@DOMAINEID AND mo.MaterielId = @MaterielId";
				using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
				{
					command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
					// The parameter name from ParametresSQLParametres.ModeleOperation.MaterielId
					// must match @MaterielId, which appears in both halves of the query.
					command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleOperation.MaterielId.ParameterName, materielId));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						// A null result means that no model operation of the domain references
						// this materiel. Otherwise the result is the Code of one intervention
						// model that does.
						if (reader.Read())
							result = DataReaderHelper.GetStringValue(reader, "Code");
					}
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode ADO.NET: Renvoi la dernière date d'entretien d'un matériel
        /// </summary>
        /// <param name="materielId">L'identifiant du matériel</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>La dernière date d'entretien d'un matériel</returns>
        public static DateTime? DonnerDerniereDateEntretienDuMateriel(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
        {
            DateTime? dernierUtilisation = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // The date comes from Entretien through its link row in EntretienMateriel. TOP 1
                // with ORDER BY e.Dt DESC keeps only the most recent date, and only
                // EntretienMateriel is filtered on the domain.
                string sqlRead = "SELECT TOP 1 e.Dt " +
                                 "FROM Cuverie.EntretienMateriel em " +
                                 "INNER JOIN Cuverie.Entretien e ON em.EntretienId=e.Id " +
                                 "WHERE em.DomaineId=@DOMAINEID AND em.MaterielId = @MaterielId " +
                                 "ORDER BY e.Dt DESC";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.EntretienMateriel.MaterielId.ParameterName, materielId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // With no matching row the result stays null, meaning no maintenance is
                        // linked to this materiel in the domain.
                        if (reader.Read())
                            dernierUtilisation = reader.GetValue<DateTime>("Dt");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return dernierUtilisation;
        }

        /// <summary>
        /// Méthode ADO.NET: Renvoi la dernière date d'utilisation d'un matériel pour un entretien
        /// </summary>
        /// <param name="materielId">L'identifiant du matériel</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>La dernière date d'utilisation d'un matériel pour un entretien</returns>
        public static DateTime? DonnerDerniereDateUtilisationPourEntretien(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
        {
            DateTime? dernierUtilisation = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // EntretienDetail refers to the materiel through MaterielUtiliseId, while the SQL
                // parameter is still named @MaterielId. ORDER BY Dt DESC with TOP 1 keeps the
                // latest date.
                string sqlRead = "SELECT TOP 1 Dt FROM Cuverie.EntretienDetail " +
                                 "WHERE DomaineId=@DOMAINEID AND MaterielUtiliseId = @MaterielId " +
                                 "ORDER BY Dt DESC";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The name produced by ParametresSQLParametres.Entretien.MaterielId must equal
                    // @MaterielId as written in the query text.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Entretien.MaterielId.ParameterName, materielId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // No row leaves the result null. A row returns its Dt as the most recent
                        // use in a maintenance detail.
                        if (reader.Read())
                            dernierUtilisation = reader.GetValue<DateTime>("Dt");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return dernierUtilisation;
        }

        /// <summary>
        /// Méthode ADO.NET: Renvoi la dernière date d'utilisation d'un matériel pour un lot de vendange
        /// </summary>
        /// <param name="materielId">L'identifiant du matériel</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>La dernière date d'utilisation d'un matériel pour un lot de vendange</returns>
        public static DateTime? DonnerDerniereDateUtilisationPourLotVendange(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
        {
            DateTime? dernierUtilisation = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // This is the same latest-date lookup, run against harvest lots: TOP 1 ordered by
                // Dt descending within the domain.
                string sqlRead = "SELECT TOP 1 Dt FROM Cuverie.LotVendange " +
                                 "WHERE DomaineId=@DOMAINEID AND MaterielId = @MaterielId " +
                                 "ORDER BY Dt DESC";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The parameter name comes from ParametresSQLInterventions rather than
                    // ParametresSQLParametres, and it must still resolve to @MaterielId.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MaterielId.ParameterName, materielId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // A null result means the materiel appears in no harvest lot of the
                        // domain.
                        if (reader.Read())
                            dernierUtilisation = reader.GetValue<DateTime>("Dt");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return dernierUtilisation;
        }

        /// <summary>
        /// Méthode ADO.NET: Renvoi la dernière date d'utilisation d'un matériel pour une opération
        /// </summary>
        /// <param name="materielId">L'identifiant du matériel</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>La dernière date d'utilisation d'un matériel pour une opération</returns>
        public static DateTime? DonnerDerniereDateUtilisationPourOperation(global::System.Guid materielId, Lanlavik.Data.BusinessResult br)
        {
            DateTime? dernierUtilisation = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // This is the same latest-date lookup, run against Cuverie.Operation filtered by
                // MaterielId and the domain.
                string sqlRead = "SELECT TOP 1 Dt FROM Cuverie.Operation " +
                                 "WHERE DomaineId=@DOMAINEID AND MaterielId = @MaterielId " +
                                 "ORDER BY Dt DESC";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Operation.MaterielId.ParameterName, materielId));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // A null result means no operation of the domain records this materiel.
                        if (reader.Read())
                            dernierUtilisation = reader.GetValue<DateTime>("Dt");
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return dernierUtilisation;
        }

        /// <summary>
        /// Méthode ADO.NET de vérification de l'existence du code matériel
        /// </summary>
        /// <param name="materiel">L'Objet de Materiel à  vérifier</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>Vrai si le code existe deja en base</returns>
        public static bool ExisterCodeMateriel(Materiel materiel, Lanlavik.Data.BusinessResult br)
        {
            bool result = false;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // Id <> @Id excludes the materiel itself, so during an update its own unchanged
                // code is not reported as taken. For a new materiel whose Id is not stored yet,
                // any row in the domain with this Code makes the result true.
                string sqlRead = "SELECT Id FROM Cuverie.Materiel WHERE " +
                                 "DomaineId = @DomaineId AND " +
                                 "Code = @Code AND " +
                                 "Id <> @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Code.ParameterName, materiel.Code));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materiel.Id));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only whether a first row exists matters; the selected Id is never read.
                        result = reader.Read();
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Méthode ADO.NET de vérification de l'existence du libellé matériel
        /// </summary>
        /// <param name="materiel">L'Objet de Materiel à  vérifier</param>
        /// <param name="br">Le résultat business</param>
        /// <returns>Vrai si le libelle existe deja en base</returns>
        public static bool ExisterLibelleMateriel(Materiel materiel, Lanlavik.Data.BusinessResult br)
        {
            bool result = false;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(MaterielDAL)))
            {
                // This follows the same rule as ExisterCodeMateriel, applied to Libelle: the
                // materiel's own row is excluded, and the comparison is limited to the current
                // domain.
                string sqlRead = "SELECT Id FROM Cuverie.Materiel WHERE " +
                                 "DomaineId = @DomaineId AND " +
                                 "Libelle = @Libelle AND " +
                                 "Id <> @Id";
                using (DataAccessCommand command = session.CreateSqlCommand(sqlRead))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Libelle.ParameterName, materiel.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Materiel.Id.ParameterName, materiel.Id));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The result is true as soon as one other materiel in the domain has this
                        // label.
                        result = reader.Read();
                    }
                }

                if (br.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Builds a Materiel from the reader's current row, so the caller must already have called
        /// Read and got true. Columns are read by name, so every query passed in must select Id,
        /// TypeMaterielId, CategorieMaterielId, FournisseurId, Code, Libelle, Marque, DtAchat,
        /// DtReforme and Observations. CategorieMaterielId, FournisseurId, DtAchat and DtReforme
        /// are read as nullable values, Id as a Guid and TypeMaterielId as a string.
        /// ChargerMaterielParId and ChargerMaterielsAvecFiltre both rely on this mapping.
        /// </summary>
        internal static Materiel ChargerMaterielDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Materiel materiel = new Materiel
            {
                Id = dataReader.GetGuidValue("Id"),
                TypeMaterielId = dataReader.GetStringValue("TypeMaterielId"),
                CategorieMaterielId = dataReader.GetNullableValue<global::System.Guid>("CategorieMaterielId"),
                FournisseurId = dataReader.GetNullableValue<global::System.Guid>("FournisseurId"),
                Code = dataReader.GetStringValue("Code"),
                Libelle = dataReader.GetStringValue("Libelle"),
                Marque = dataReader.GetStringValue("Marque"),
                DtAchat = dataReader.GetNullableValue<DateTime>("DtAchat"),
                DtReforme = dataReader.GetNullableValue<DateTime>("DtReforme"),
                Observations = dataReader.GetStringValue("Observations")
			};

			return materiel;
		}
	}
}
