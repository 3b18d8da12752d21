/*
 * Reads, adds, updates and deletes barrel model rows in Cuverie.ModeleBarrique, each limited to
 * the domain returned by CVInfos.RenvoyerDomaineId(). A model's Id is the ProduitId of its row.
 * Its code, short label and volume come from the matching GCGestCom.Produit row through an inner
 * join, so reads only return models whose product exists in the same domain. Each public method
 * opens its own GCDataAccessSession bound to the caller's BusinessResult, runs one command, and
 * calls Complete only when that result still reports success. Both read paths map rows through
 * ChargerModeleBarriqueDepuisDataReader, and the filtered list gets its extra conditions from
 * ConstruireClauseWhere.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ModeleBarriqueDAL
    {
        /// <summary>
        /// Charger un modèle barrique par id
        /// </summary>
        public static ModeleBarrique ChargerModeleBarriqueParId(Guid modeleBarriqueId, BusinessResult br)
        {
            // Stays null when no row matches the domain and product, so callers must handle a null
            // result.
            ModeleBarrique modeleBarrique = null;

            using (var gcDataSession = new GCDataAccessSession(br, typeof(ModeleBarriqueDAL)))
            {
                // The same Guid serves as ModeleBarrique.ProduitId and Produit.Id. The column
                // names selected here must match those read by
                // ChargerModeleBarriqueDepuisDataReader.
                string sql = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.Volume, " +
                           "mb.ProduitId, mb.TypeBoisId, mb.OrigineBoisId, mb.TypeGrainId, mb.TypeChauffeId, mb.Observations, mb.FondBrule, mb.FournisseurId " +
                           "FROM Cuverie.ModeleBarrique mb " +
                           "INNER JOIN GCGestCom.Produit pgc ON (pgc.DomaineId = mb.DomaineId) AND (pgc.Id = mb.ProduitId) " +
                           "WHERE (mb.DomaineId = @DOMAINEID) AND (mb.ProduitId = @PRODUITID)";

                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // modeleBarriqueId is bound to the product id parameter, because a model row
                    // is located by the pair DomaineId and ProduitId.
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.ProduitId.ParameterName, modeleBarriqueId));

                    using (DataAccessReaderResult dataReader = sqlAccess.ExecuteReader())
                    {
                        // Only the first row is mapped; any further row returned by the query
                        // would be ignored.
                        if (dataReader.Read())
                        {
                            modeleBarrique = ModeleBarriqueDAL.ChargerModeleBarriqueDepuisDataReader(dataReader);
                        }
                    }
                }
                // Complete is reached only when nothing has marked the BusinessResult as failed;
                // otherwise the session is disposed without it.
                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }

            return modeleBarrique;
        }

        /// <summary>
        /// Charger les modèles de barriques
        /// </summary>
        public static List<ModeleBarrique> ChargerModelesBarriques(BusinessResult br)
        {
            // A null filter makes ConstruireClauseWhere return an empty builder, so the result is
            // every model of the current domain, ordered by product code.
            return ModeleBarriqueDAL.ChargerModelesBarriquesAvecFiltre(null, br);
        }

        /// <summary>
        /// Charger les modèles de barriques avec un filtre
        /// </summary>
        public static List<ModeleBarrique> ChargerModelesBarriquesAvecFiltre(ModeleBarriqueLookupFilter filtre, BusinessResult br)
        {
            // Starts empty, so a domain with no models yields an empty list rather than null.
            List<ModeleBarrique> modelesBarriques = new List<ModeleBarrique>();

            using (var gcDataSession = new GCDataAccessSession(br, typeof(ModeleBarriqueDAL)))
            {
                // The {0} placeholder receives the AND conditions built by ConstruireClauseWhere.
                // Only fixed SQL fragments are inserted there, while filter values travel as
                // parameters.
                string sql = "SELECT pgc.Id, pgc.Code, pgc.LibelleCourt, pgc.Volume, " +
                           "mb.ProduitId, mb.TypeBoisId, mb.OrigineBoisId, mb.TypeGrainId, mb.TypeChauffeId, mb.Observations, mb.FondBrule, mb.FournisseurId " +
                           "FROM Cuverie.ModeleBarrique mb " +
                           "INNER JOIN GCGestCom.Produit pgc ON (pgc.DomaineId = mb.DomaineId) AND (pgc.Id = mb.ProduitId) " +
                           "WHERE (mb.DomaineId = @DOMAINEID) {0} " +
                           "ORDER BY pgc.Code";

                // ConstruireClauseWhere fills this list as it appends fragments, so each named
                // value in the WHERE text gets its parameter here.
                List<SqlParameter> whereParameters = new List<SqlParameter>();

                StringBuilder stringBuilderClauseWhere = ConstruireClauseWhere(filtre, whereParameters);

                // String.Format calls ToString on the builder, and an empty builder leaves just
                // the domain condition. The invariant culture keeps the formatting independent of
                // the thread culture.
                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, sql, stringBuilderClauseWhere)))
                {
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // The filter parameters must all be on the command before ExecuteReader runs,
                    // alongside the domain parameter added just above.
                    foreach (SqlParameter sqlParam in whereParameters)
                    {
                        sqlAccess.Parameters.Add(sqlParam);
                    }

                    using (DataAccessReaderResult dataReader = sqlAccess.ExecuteReader())
                    {
                        // Rows arrive sorted by pgc.Code and are mapped one by one in that order.
                        while (dataReader.Read())
                        {
                            modelesBarriques.Add(ModeleBarriqueDAL.ChargerModeleBarriqueDepuisDataReader(dataReader));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }

            return modelesBarriques;
        }

        /// <summary>
        /// Ajouter un modèle barrique
        /// </summary>
        public static void AjouterModeleBarrique(ModeleBarrique modeleBarrique, BusinessResult br)
        {
            // Only ModeleBarrique columns are written. Code, Designation and Capacite belong to
            // the product row and are not stored by this insert.
            using (var gcDataSession = new GCDataAccessSession(br, typeof(ModeleBarriqueDAL)))
            {
                string sql = "INSERT INTO Cuverie.ModeleBarrique(ProduitId, TypeBoisId, TypeGrainId, OrigineBoisId, DomaineId, TypeChauffeId, FondBrule, Observations, FournisseurId) " +
                            "VALUES(@PRODUITID, @TYPEBOISID, @TYPEGRAINID, @ORIGINEBOISID, @DOMAINEID, @TYPECHAUFFEID, @FONDBRULE, @OBSERVATIONS, @FOURNISSEURID)";

                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    // The model's Id goes into ProduitId. It must be the Id of a product of the
                    // same domain for the row to come back through the inner join used by the
                    // loads.
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.ProduitId.ParameterName, modeleBarrique.Id));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeBoisId.ParameterName, modeleBarrique.TypeBoisId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeGrainId.ParameterName, modeleBarrique.TypeGrainId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.OrigineBoisId.ParameterName, modeleBarrique.OrigineBoisId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeChauffeId.ParameterName, modeleBarrique.TypeChauffeId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.FondBrule.ParameterName, modeleBarrique.FondBrule));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.Observations.ParameterName, modeleBarrique.Observations));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.FournisseurId.ParameterName, modeleBarrique.FournisseurId));

                    // The affected row count is not read here, unlike in ModifierModeleBarrique.
                    sqlAccess.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }
        }

        /// <summary>
        /// Modifier modèle barrique
        /// </summary>
        public static bool ModifierModeleBarrique(ModeleBarrique modeleBarrique, BusinessResult br)
        {
            bool success = false;

            using (var gcDataSession = new GCDataAccessSession(br, typeof(ModeleBarriqueDAL)))
            {
                // The update never changes DomaineId or ProduitId, which locate the row. It also
                // leaves the product's code, label and volume unchanged.
                string sql = "UPDATE Cuverie.ModeleBarrique " +
                            "SET TypeBoisId = @TYPEBOISID, TypeGrainId = @TYPEGRAINID, OrigineBoisId = @ORIGINEBOISID, TypeChauffeId = @TYPECHAUFFEID, FondBrule = @FONDBRULE, Observations = @OBSERVATIONS, FournisseurId = @FOURNISSEURID " +
                            "WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @PRODUITID)";

                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.ProduitId.ParameterName, modeleBarrique.Id));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeBoisId.ParameterName, modeleBarrique.TypeBoisId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeGrainId.ParameterName, modeleBarrique.TypeGrainId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.OrigineBoisId.ParameterName, modeleBarrique.OrigineBoisId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeChauffeId.ParameterName, modeleBarrique.TypeChauffeId));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.FondBrule.ParameterName, modeleBarrique.FondBrule));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.Observations.ParameterName, modeleBarrique.Observations));
                    sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.FournisseurId.ParameterName, modeleBarrique.FournisseurId));

                    // True only when at least one row matched. A model absent from the current
                    // domain gives false, and nothing is inserted.
                    success = sqlAccess.ExecuteNonQuery().CommandResult > 0;
                }

                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }

            return success;
        }

        /// <summary>
        /// Supprimer modèle barrique par id
        /// </summary>
        public static void SupprimerModeleBarriqueParId(Guid modeleBarriqueId, BusinessResult br)
        {
            using (var gcDataSession = new GCDataAccessSession(br, typeof(ModeleBarriqueDAL)))
            {
                string sql = "DELETE FROM Cuverie.ModeleBarrique WHERE (DomaineId = @DOMAINEID) AND (ProduitId = @PRODUITID)";

                using (DataAccessCommand sqlAccess = gcDataSession.CreateSqlCommand(sql))
                {
                    // The delete runs inside the GCDataAccessSessionDelete scope, which receives
                    // the session, the command, the schema and table names, and the model id. That
                    // scope is disposed before the session is completed.
                    using (new GCDataAccessSessionDelete(gcDataSession, sqlAccess, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleBarrique, modeleBarriqueId))
                    {
                        sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        sqlAccess.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.ProduitId.ParameterName, modeleBarriqueId));

                        sqlAccess.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    gcDataSession.Complete();
                }
            }
        }

        #region Methodes internes

        /// <summary>
        /// Construit un <see cref="ModeleBarrique">modèle barrique</see> à partir d'un <see cref="IDataReader"/>.
        /// </summary>
        /// <param name="dataReader"><see cref="IDataReader"/> contenant l'enregistrement de la barrique.</param>
        /// <returns>Le <see cref="ModeleBarrique">modèle barrique</see> correspondant.</returns>
        internal static ModeleBarrique ChargerModeleBarriqueDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Volume is mapped to Capacite and LibelleCourt to Designation. The wood, grain,
            // origin, toasting and supplier ids and FondBrule are read as nullable values, so a
            // NULL column gives null rather than a default.
            ModeleBarrique modeleBarrique = new ModeleBarrique
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                Capacite = DataReaderHelper.GetValue<decimal>(dataReader, "Volume"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                Designation = DataReaderHelper.GetStringValue(dataReader, "LibelleCourt"),
                FondBrule = DataReaderHelper.GetNullableValue<bool>(dataReader, "FondBrule"),
                FournisseurId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FournisseurId"),
                Observations = DataReaderHelper.GetStringValue(dataReader, "Observations"),
                OrigineBoisId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "OrigineBoisId"),
                TypeBoisId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeBoisId"),
                TypeChauffeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeChauffeId"),
                TypeGrainId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeGrainId")
            };

            return modeleBarrique;
        }

        /// <summary>
        /// Construit le morceau de clause WHERE a utilisé pour filtrer les modèles barriques.
        /// </summary>
        /// <param name="filtre">Filtre utilisé.</param>
        /// <param name="parametresSQLWhere">Liste des <see cref="SqlParameter"/> utilisés pour filtrer.</param>
        /// <returns>Le morceau de clause WHERE sous forme de <see cref="StringBuilder"/>.</returns>
        private static StringBuilder ConstruireClauseWhere(ModeleBarriqueLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            StringBuilder chaineClauseWhere = new StringBuilder();

            if (filtre != null)
            {
                // A bound of zero or less counts as absent. For example, CapaciteMin 225 with
                // CapaciteMax 0 appends only " AND (pgc.Volume >= @CAPACITEMIN)" and adds one
                // parameter.
                if (filtre.CapaciteMin.HasValue && filtre.CapaciteMin.Value > 0)
                {
                    chaineClauseWhere.Append(" AND (pgc.Volume >= @CAPACITEMIN)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMIN", filtre.CapaciteMin.Value));
                }

                if (filtre.CapaciteMax.HasValue && filtre.CapaciteMax.Value > 0)
                {
                    chaineClauseWhere.Append(" AND (pgc.Volume <= @CAPACITEMAX)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMAX", filtre.CapaciteMax.Value));
                }

                // A null or empty Guid adds no condition, so an unset criterion does not narrow
                // the list.
                if (!GuidHelper.IsNullOrEmpty(filtre.TypeBoisId))
                {
                    chaineClauseWhere.Append(" AND (mb.TypeBoisId = @TYPEBOISID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeBoisId.ParameterName, filtre.TypeBoisId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.OrigineBoisId))
                {
                    chaineClauseWhere.Append(" AND (mb.OrigineBoisId = @ORIGINEBOISID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.OrigineBoisId.ParameterName, filtre.OrigineBoisId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.TypeGrainId))
                {
                    chaineClauseWhere.Append(" AND (mb.TypeGrainId = @TYPEGRAINID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeGrainId.ParameterName, filtre.TypeGrainId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.TypeChauffeId))
                {
                    chaineClauseWhere.Append(" AND (mb.TypeChauffeId = @TYPECHAUFFEID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ModeleBarrique.TypeChauffeId.ParameterName, filtre.TypeChauffeId));
                }
            }

            // Each appended fragment starts with " AND", so the result can follow the domain
            // condition directly. It is empty when the filter is null or sets no usable criterion.
            return chaineClauseWhere;
        }

        #endregion
    }
}
