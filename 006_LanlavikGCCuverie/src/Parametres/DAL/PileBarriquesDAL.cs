/*
 * Reads and writes barrel stacks, each stored as a Cuverie.Contenant row plus a
 * Cuverie.PileBarriques row whose ContenantId is the container's Id, both scoped by the current
 * domain id from CVInfos. The list query joins both tables with VueContenantIdEstSurUnPlan and
 * appends optional AND conditions built by ConstruireClauseWhere. The by-id load lets ContenantDAL
 * load the container part and then fills in the stack columns. Inserts and updates call
 * ContenantDAL before touching PileBarriques, while deletes call it after. Every method opens a
 * GCDataAccessSession bound to its BusinessResult and calls Complete only while that result is
 * still successful.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Business;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data.BusinessLogic;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>La couche d'accès aux données des piles de barriques.</summary>
    public static class PileBarriquesDAL
    {
        /// <summary>Charge toutes les piles de barriques d'un domaine.</summary>
        /// <returns>BusinessResult avec paramètre de type PileBarriques.</returns>
        public static BusinessResult<List<PileBarriques>> ChargerPilesBarriques()
        {
            // Passing null makes ConstruireClauseWhere return an empty clause, so only the domain
            // condition applies and every stack of the current domain is returned, ordered by
            // Code.
            return ChargerPilesBarriquesAvecFiltre(null);
        }

        /// <summary>Charge la liste des piles de barriques en fonction du filtre.</summary>
        /// <returns>BusinessResult avec paramètre de type PileBarriques.</returns>
        public static BusinessResult<List<PileBarriques>> ChargerPilesBarriquesAvecFiltre(PileBarriquesLookupFilter filtre)
        {
            // The list is built locally and assigned to the result only after the reader has been
            // read to the end, so a query with no match gives an empty list rather than null.
            var resultat = new BusinessResult<List<PileBarriques>>();
            var listePilesBarriques = new List<PileBarriques>();

            // The session is bound to resultat, and the IsSuccess checks further down decide
            // whether it is completed.
            using (var session = new GCDataAccessSession(resultat, typeof(PileBarriquesDAL)))
            {
                #region req 850: Get Liste Piles de barriques D6 

                // The {0} slot follows the domain condition, so each fragment from
                // ConstruireClauseWhere, which starts with " AND", narrows the WHERE. Only fixed
                // SQL text and @names are formatted in, and filter values go in as parameters. The
                // inner join on the view drops any container that has no row there.
                const string STRING_FORMAT_PILES_BARRIQUES_DB = @"SELECT cont.Id, cont.EtatOrigineId, cont.BatimentId, cont.SocieteId, cont.FournisseurId, " +
                                                   "cont.DepotId, cont.Code, cont.Capacite, cont.DtPremUti, cont.DtReforme, cont.Stockage, cont.Vinification, " +
                                                   "cont.Observations, pileBarr.ModelePileBarriquesId, pileBarr.ModeleBarriqueId, pileBarr.NbBarriquesAuSol, " +
                                                   "pileBarr.NbEtages, surPlan.EstSurUnPlan " +
                                                   "FROM Cuverie.Contenant cont " +
                                                   "INNER JOIN Cuverie.PileBarriques pileBarr " +
                                                   "  ON (pileBarr.DomaineId = cont.DomaineId) AND (pileBarr.ContenantId = cont.Id) " +
                                                   "INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan " +
                                                   "  ON (surPlan.DomaineId = cont.DomaineId) AND (surPlan.Id = cont.Id) " +
                                                   "WHERE (cont.DomaineId = @DOMAINEID) {0} " +
                                                   "ORDER BY cont.Code";

                // ConstruireClauseWhere fills this list in the same branches that append SQL, so
                // each @name in the clause has its parameter here.
                var parametresSQLWhere = new List<SqlParameter>();
                StringBuilder where = ConstruireClauseWhere(filtre, parametresSQLWhere);

                // The StringBuilder is turned into text by String.Format, and InvariantCulture
                // keeps the formatting independent of the thread culture.
                using (var cmd = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, STRING_FORMAT_PILES_BARRIQUES_DB, where)))
                {
                    // Paramètres
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));

                    // The filter parameters join @DOMAINEID on the command. Their names are all
                    // distinct, so the order in which they are added does not matter.
                    foreach (SqlParameter param in parametresSQLWhere.ToArray())
                    {
                        cmd.Parameters.Add(param);
                    }

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // ContenantDAL creates the PileBarriques instance and reads the shared
                            // container columns from the current row. The four stack-specific
                            // columns are then set on it here.
                            PileBarriques pile = ContenantDAL.ChargerContenantDepuisDataReader<PileBarriques>(reader);

                            // The stored ModelePileBarriquesId text is mapped back to
                            // TypePileBarriquesEnum, which is the reverse of the
                            // EnumHelper.GetDataValue conversion used on insert and update.
                            pile.TypePileBarriques = EnumHelper.GetValueOfEnum<TypePileBarriquesEnum>(reader.GetStringValue("ModelePileBarriquesId"));
                            pile.ModeleBarriqueId = reader.GetValue<Guid>("ModeleBarriqueId");
                            pile.NbBarriquesSol = reader.GetValue<int>("NbBarriquesAuSol");
                            pile.NbEtages = reader.GetValue<int>("NbEtages");

                            listePilesBarriques.Add(pile);
                        }
                    }

                    resultat.Value = listePilesBarriques;
                }

                // Complete is reached only when no step has marked the result as failed. Otherwise
                // the session is disposed without it.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return resultat;
        }

        /// <summary>Charge une pile de barrique en fonction de son identifiant.</summary>
        /// <remarks>Ne met pas à jour l'Etat de la pile de barrique.</remarks>
        /// <param name="pileBarriquesId">L'identifiant de la pile de barriques.</param>
        /// <returns>BusinessResult avec paramètre de type PileBarriques.</returns>
        public static BusinessResult<PileBarriques> ChargerPilesBarriquesParId(Guid pileBarriquesId)
        {
            var resultat = new BusinessResult<PileBarriques>();
            // The container part is loaded first, before the session below is opened, and writes
            // into the same resultat. The object it returns is then completed with the stack
            // columns.
            PileBarriques pile = ContenantDAL.ChargerContenantParId<PileBarriques>(pileBarriquesId, resultat);

            using (var session = new GCDataAccessSession(resultat, typeof(PileBarriquesDAL)))
            {
                #region req 850: Get Liste Piles de barriques D6 

                // Reads only the stack columns for one container id. The container columns come
                // from the ContenantDAL call above.
                const string STRING_FORMAT_PILES_BARRIQUES_DB = @"SELECT pileBarr.ModelePileBarriquesId, pileBarr.ModeleBarriqueId, pileBarr.NbBarriquesAuSol, " +
                                                                    "pileBarr.NbEtages " +
                                                                    "FROM Cuverie.PileBarriques pileBarr " +
                                                                    "WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID)";

                using (var cmd = session.CreateSqlCommand(STRING_FORMAT_PILES_BARRIQUES_DB))
                {
                    // Paramètres
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName, pileBarriquesId));

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Initialisation des propriétés de barriques associées au contenant
                        if (reader.Read())
                        {
                            // At most one row is read. If there is none, the stack properties keep
                            // whatever values ContenantDAL left on pile.
                            pile.TypePileBarriques = EnumHelper.GetValueOfEnum<TypePileBarriquesEnum>(reader.GetStringValue("ModelePileBarriquesId"));
                            pile.ModeleBarriqueId = reader.GetValue<Guid>("ModeleBarriqueId");
                            pile.NbBarriquesSol = reader.GetValue<int>("NbBarriquesAuSol");
                            pile.NbEtages = reader.GetValue<int>("NbEtages");
                        }
                    }

                    // Value is set even when no stack row matched, so the caller then receives the
                    // object as ContenantDAL built it.
                    resultat.Value = pile;
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return resultat;
        }

        /// <summary>Enregistre une seule instance de Piles barriques.</summary>
        /// <param name="pileBarriques">Pile barriques.</param>
        /// <returns>Les data de retour.</returns>
        public static BusinessResult AjouterPileBarriques(PileBarriques pileBarriques)
        {
            // A null argument is rejected before any session is opened or any row is written.
            Requires.NotNull(pileBarriques, "pileBarriques");
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(PileBarriquesDAL)))
            {
                #region req 840: Add Piles de barriques D6 

                // ContenantId receives the container's own Id, which ties this row to the
                // Contenant row saved just before.
                const string STRING_FORMAT_AJOUTER_PILE_BARRIQUES_DB = "INSERT INTO Cuverie.PileBarriques(" +
                                                                       "DomaineId, ContenantId, " +
                                                                       "ModelePileBarriquesId, ModeleBarriqueId, NbBarriquesAuSol, NbEtages) " +
                                                                       "VALUES (@DOMAINEID, @PILEBARRIQUESCONTENANTID, " +
                                                                       "@MODELEPILEBARRIQUESID, @MODELEBARRIQUEID, @NBBARRIQUESAUSOL, @NBETAGES)";

                // Sauvegarde du contenant
                ContenantDAL.AjouterContenant(pileBarriques, resultat);

                // The stack row is inserted only if saving the container left the result
                // successful, so a failed container save writes no PileBarriques row.
                if (resultat.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(STRING_FORMAT_AJOUTER_PILE_BARRIQUES_DB))
                    {
                        // paramètres
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.PileBarriquesContenantId.ParameterName, pileBarriques.Id));
                        // The enum is stored through EnumHelper.GetDataValue, the same form that
                        // the list filter compares against @MODELEPILEBARRIQUESID.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.ModelePileBarriquesId.ParameterName, EnumHelper.GetDataValue(pileBarriques.TypePileBarriques)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.ModeleBarriqueId.ParameterName, pileBarriques.ModeleBarriqueId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.NbBarriquesSol.ParameterName, pileBarriques.NbBarriquesSol));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.NbEtages.ParameterName, pileBarriques.NbEtages));

                        cmd.ExecuteNonQuery();
                    }
                }

                // This is tested again after the insert so that Complete follows both the
                // container save and the stack insert.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return resultat;
        }

        /// <summary>Enregistre le détail d'une seule instance de barriques.</summary>
        /// <param name="pileBarriques">Pile de barriques.</param>
        /// <returns>BusinessResult avec paramètre de type booléen.</returns>
        public static BusinessResult<bool> ModifierPileBarriques(PileBarriques pileBarriques)
        {
            Requires.NotNull(pileBarriques, "pileBarriques");
            // Value carries the outcome returned by ModifierContenant and is the bool handed back
            // to the caller.
            var resultat = new BusinessResult<bool>();

            using (var session = new GCDataAccessSession(resultat, typeof(PileBarriquesDAL)))
            {
                #region req 845: Update Piles de barriques D6 

                // There is no insert fallback. If no PileBarriques row matches, the UPDATE affects
                // zero rows, and that count is not inspected.
                const string STRING_FORMAT_MODIFIER_PILE_BARRIQUES_DB = "UPDATE Cuverie.PileBarriques SET " +
                                                                        "ModelePileBarriquesId = @MODELEPILEBARRIQUESID, ModeleBarriqueId = @MODELEBARRIQUEID, " +
                                                                        "NbBarriquesAuSol = @NBBARRIQUESAUSOL, NbEtages = @NBETAGES " +
                                                                        "WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @PILEBARRIQUESCONTENANTID)";

                // Sauvegarde du contenant
                resultat.Value = ContenantDAL.ModifierContenant(pileBarriques, resultat);

                // Both conditions are needed. A false return from ModifierContenant skips the
                // stack update even while IsSuccess is true.
                if (resultat.Value && resultat.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(STRING_FORMAT_MODIFIER_PILE_BARRIQUES_DB))
                    {
                        // paramètres
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.PileBarriquesContenantId.ParameterName, pileBarriques.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.ModelePileBarriquesId.ParameterName, EnumHelper.GetDataValue(pileBarriques.TypePileBarriques)));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.ModeleBarriqueId.ParameterName, pileBarriques.ModeleBarriqueId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.NbBarriquesSol.ParameterName, pileBarriques.NbBarriquesSol));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.NbEtages.ParameterName, pileBarriques.NbEtages));

                        cmd.ExecuteNonQuery();
                    }
                }

                // Complete depends only on IsSuccess, so a false Value with a successful result
                // still completes the session.
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return resultat;
        }

        /// <summary>Supprime une seule instance de Pile de barriques en fonction de son indentifiant.</summary>
        /// <param name="pileBarriquesId">Identifiant de la Piles de barriques.</param>
        /// <returns>Les data de retour.</returns>
        public static BusinessResult SupprimerPileBarriquesParId(Guid pileBarriquesId)
        {
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(PileBarriquesDAL)))
            {
                #region req 843: Delete Piles de barriques D6 

                // The stack row is deleted first. The container row it is keyed to is removed
                // afterwards by ContenantDAL.
                const string STRING_FORMAT_SUPPRIMER_PILE_BARRIQUES_DB = "DELETE FROM Cuverie.PileBarriques " +
                                                                         "WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @PILEBARRIQUESCONTENANTID)";

                using (var cmd = session.CreateSqlCommand(STRING_FORMAT_SUPPRIMER_PILE_BARRIQUES_DB))
                {
                    // The delete runs inside a GCDataAccessSessionDelete scope, which receives the
                    // session, the command, and the schema, table and id of the row being removed.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.PileBarriques, pileBarriquesId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, Lanlavik.GC.Cuverie.CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.PileBarriquesContenantId.ParameterName, pileBarriquesId));

                        cmd.ExecuteNonQuery();
                    }
                }

                // Suppression du contenant
                if (resultat.IsSuccess)
                {
                    // This runs only when the stack delete left the result successful. If it
                    // failed, the container row is kept.
                    ContenantDAL.SupprimerContenantParId(pileBarriquesId, resultat);
                }
               
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }

                #endregion
            }

            return resultat;
        }

        #region Méthodes privées

        /// <summary>Construit la clause where.</summary>
        /// <param name="filtre">Le filtre.</param>
        /// <param name="parametresSQLWhere">Le paramStringFormat SQLWhere.</param>
        /// <returns>La clause Where.</returns>
        private static StringBuilder ConstruireClauseWhere(PileBarriquesLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // Returns an empty builder when filtre is null or when no criterion is active. Each
            // active criterion appends " AND (...)" and adds its parameter in the same branch,
            // which keeps the SQL and the parameter list aligned.
            StringBuilder where = new StringBuilder();

            if (filtre != null)
            {
                // Filtre Id Entreprise
                if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                {
                    where.Append(" AND (cont.SocieteId = @SOCIETEID)");
                    // A null or empty Guid skips the condition. EntrepriseId is compared with
                    // cont.SocieteId, and below, LieuId is compared with cont.DepotId.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.SocieteId.ParameterName, filtre.EntrepriseId));
                }

                // Filtre Id Depot
                if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                {
                    where.Append(" AND (cont.DepotId = @DEPOTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DepotId.ParameterName, filtre.LieuId));
                }

                // Filtre Id Batiment
                if (!GuidHelper.IsNullOrEmpty(filtre.BatimentId))
                {
                    where.Append(" AND (cont.BatimentId = @BATIMENTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.BatimentId.ParameterName, filtre.BatimentId));
                }

                // Filtre Capacité min
                if (filtre.CapaciteMin.HasValue)
                {
                    // A bound of zero or less is ignored, so 0 means no limit. For example,
                    // CapaciteMin 225 with CapaciteMax 0 adds only " AND (cont.Capacite >=
                    // @CAPACITEMIN)". Setting both bounds gives an inclusive range.
                    if (filtre.CapaciteMin.Value > 0)
                    {
                        where.Append(" AND (cont.Capacite >= @CAPACITEMIN)");
                        // The parameter name is a literal here, while other criteria take theirs
                        // from ParametresSQLParametres. It has to match @CAPACITEMIN in the
                        // fragment.
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMIN", filtre.CapaciteMin.Value));
                    }
                }

                // Filtre Capacité max
                if (filtre.CapaciteMax.HasValue)
                {
                    if (filtre.CapaciteMax.Value > 0)
                    {
                        where.Append(" AND (cont.Capacite <= @CAPACITEMAX)");
                        // This follows the same rule as the minimum. A literal name matches
                        // @CAPACITEMAX, and the test is inclusive, so a stack of exactly
                        // CapaciteMax still matches.
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMAX", filtre.CapaciteMax.Value));
                    }
                }

                // Filtre Modèle pile barriques
                if (filtre.ModelePileBarriques.HasValue)
                {
                    where.Append(" AND (pileBarr.ModelePileBarriquesId = @MODELEPILEBARRIQUESID)");
                    // The nullable enum is converted with EnumHelper.GetDataValue into the stored
                    // form that inserts and updates write.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.PileBarriques.ModelePileBarriquesId.ParameterName, EnumHelper.GetDataValue(filtre.ModelePileBarriques)));
                }

                // Filtre Stockage true
                if (filtre.Stockage)
                {
                    where.Append(" AND (cont.Stockage = @STOCKAGE)");
                    // Only a true flag adds a condition, and its parameter then always carries
                    // true. A false flag leaves Stockage unrestricted, so this filter cannot
                    // select only non-storage containers.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Stockage.ParameterName, filtre.Stockage));
                }

                // Filtre Vinification true
                if (filtre.Vinification)
                {
                    where.Append(" AND (cont.Vinification = @VINIFICATION)");
                    // The same rule as Stockage applies: false leaves Vinification unrestricted.
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Vinification.ParameterName, filtre.Vinification));
                }
            }

            // The caller formats this builder into the {0} slot of its query.
            return where;
        }

        #endregion
    }
}
