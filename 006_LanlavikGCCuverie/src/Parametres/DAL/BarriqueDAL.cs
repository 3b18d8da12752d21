/*
 * Reads and writes barrels, each stored as a shared container row handled by ContenantDAL plus a
 * row in Cuverie.Barrique whose ContenantId is the container Id, scoped by the current domain.
 * Listing runs one joined query and extends its WHERE clause with optional filter conditions, each
 * paired with its own SQL parameter. Loading by Id gets the container part from ContenantDAL
 * first, then fills the barrel-specific columns. Adding writes the container row before the barrel
 * row, modifying updates the barrel row only if the container update succeeded, and deleting
 * removes the barrel row before the container row. Every method works inside a GCDataAccessSession
 * tied to the BusinessResult and calls Complete only while that result is still a success.
 */
namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Cuverie.DAL;

    /// <summary>
    /// DAL de la gestion des barriques.
    /// </summary>
    public static class BarriqueDAL
    {
        /// <summary>
        /// Charge la liste des barriques trouvées depuis la source de donnée.
        /// </summary>
        /// <param name="br">Résultat d'exécution de l'opération.</param>
        /// <returns>Retourne la liste des barriques chargés depuis la source de donnée.</returns>
        public static List<Barrique> ChargerBarriques(BusinessResult br)
        {
            // Passing null as the filter adds no extra condition, so the query keeps only the
            // domain test and returns every barrel of the current domain, ordered by code.
            return ChargerBarriquesAvecFiltre(null, br);
        }

        /// <summary>
        /// Charge la liste des barriques trouvées depuis la source de donnée avec les conditions de filtre passées en paramètres.
        /// </summary>
        /// <param name="filtre">Filtre à appliquer sur la liste.</param>
        /// <param name="br">Résultat d'exécution de l'opération.</param>
        /// <returns>Retourne la liste des barriques chargés depuis la source de donnée.</returns>
        public static List<Barrique> ChargerBarriquesAvecFiltre(BarriqueLookupFilter filtre, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            // On fixe les héritages de cette méthode en ajoutant à la clause WHERE
            // les filtres soit par Entité(entreprise & lieu) ou bien par Domaine
            const string SQL = "SELECT "
                               + "cont.Id, cont.EtatOrigineId, cont.BatimentId, cont.SocieteId, cont.FournisseurId, "
                               + "cont.DepotId, cont.Code, cont.Capacite, cont.DtPremUti, cont.DtReforme, cont.Stockage, cont.Vinification, "
                               + "cont.Observations, barr.ModeleBarriqueId, barr.NbPassagesVins, barr.DtAchat, barr.DtFabrication, surPlan.EstSurUnPlan "
                               + "FROM Cuverie.Contenant cont "
                               + "INNER JOIN Cuverie.Barrique barr ON (barr.DomaineId = cont.DomaineId) AND (barr.ContenantId = cont.Id) "
                               + "INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cont.DomaineId) AND (surPlan.Id = cont.Id) "
                               + "WHERE (cont.DomaineId = @DOMAINEID) {0} ORDER BY cont.Code";

            // The list is returned even when br records an error, so callers should check
            // br.IsSuccess rather than treat an empty list as "no barrel".
            List<Barrique> rslt = new List<Barrique>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BarriqueDAL)))
            {
                // Constuction de la clause WHERE
                List<SqlParameter> parametresSQLWhere = new List<SqlParameter>();
                // The builder returns the extra " AND (...)" fragments and fills
                // parametresSQLWhere at the same time. The two must be used together, because each
                // fragment names a parameter that exists only in that list. For example, a filter
                // with only LieuId set yields " AND (cont.DepotId = @DEPOTID)" and exactly one
                // parameter.
                StringBuilder clauseFiltreWhere = ConstruireClauseWhere(filtre, parametresSQLWhere);

                // The fragment is inserted at the {0} placeholder, between the domain condition
                // and ORDER BY. With no filter it is empty and the query becomes "... WHERE
                // (cont.DomaineId = @DOMAINEID)  ORDER BY cont.Code".
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, SQL, clauseFiltreWhere)))
                {
                    // On charge le domaine
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // On ajoute la liste des paramètres pour la clause WHERE
                    foreach (SqlParameter param in parametresSQLWhere)
                    {
                        // Each filter parameter is added after the domain parameter; the order
                        // does not matter to the query because every parameter is matched by name.
                        cmd.Parameters.Add(param);
                    }

                    using (DataAccessReaderResult rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // ContenantDAL reads the common container columns into a new Barrique.
                            // The four barrel-specific columns brought by the join are then set on
                            // that same object.
                            Barrique barrique = ContenantDAL.ChargerContenantDepuisDataReader<Barrique>(rdr);

                            // ModeleBarriqueId is read as a non-nullable Guid. The pass count and
                            // both dates are read as nullable values, so a NULL in those columns
                            // leaves the property without a value instead of a default.
                            barrique.ModeleBarriqueId = DataReaderHelper.GetValue<Guid>(rdr, "ModeleBarriqueId");
                            barrique.NbPassagesVins = DataReaderHelper.GetNullableValue<Int32>(rdr, "NbPassagesVins");
                            barrique.DtAchat = DataReaderHelper.GetNullableValue<DateTime>(rdr, "DtAchat");
                            barrique.DtFabrication = DataReaderHelper.GetNullableValue<DateTime>(rdr, "DtFabrication");

                            rslt.Add(barrique);
                        }
                    }
                }

                // Complete is called only when no error was recorded in br; otherwise the session
                // is disposed without being completed.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return rslt;
        }

        /// <summary>
        /// Permet de charger une barrique a partir de son identifiant.
        /// </summary>
        /// <param name="barriqueId">Identifiant de la barrique a charger.</param>
        /// <param name="br">Resultat de l'operation.</param>
        /// <returns>Retourne la barrique trouvé depuis sa clé primaire passée en param.</returns>
        public static Barrique ChargerBarriqueParId(Guid barriqueId, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            // The container part is loaded first by its own ContenantDAL call, and the barrel
            // columns are queried only if that call left br successful.
            Barrique barrique = ContenantDAL.ChargerContenantParId<Barrique>(barriqueId, br);

            const string SQL = "SELECT barr.ModeleBarriqueId, barr.NbPassagesVins, barr.DtAchat, barr.DtFabrication "
                               + "FROM Cuverie.Barrique barr WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @CONTENANTID)";

            if (br.IsSuccess)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BarriqueDAL)))
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName, barriqueId));

                        using (DataAccessReaderResult rdr = cmd.ExecuteReader())
                        {
                            // If there is no Barrique row for this Id in the domain, the four
                            // properties below are left as they were after the container load, and
                            // no error is added.
                            if (rdr.Read())
                            {
                                barrique.ModeleBarriqueId = DataReaderHelper.GetValue<Guid>(rdr, "ModeleBarriqueId");
                                barrique.NbPassagesVins = DataReaderHelper.GetNullableValue<Int32>(rdr, "NbPassagesVins");
                                barrique.DtAchat = DataReaderHelper.GetNullableValue<DateTime>(rdr, "DtAchat");
                                barrique.DtFabrication = DataReaderHelper.GetNullableValue<DateTime>(rdr, "DtFabrication");
                            }
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // The barrel is returned even when br reports a failure, so callers should check br
            // before using it.
            return barrique;
        }

        /// <summary>
        /// Permet d'ajouter une barrique a la demande Ajouter.
        /// </summary>
        /// <param name="barrique">Barrique a ajouter.</param>
        /// <param name="br">Resultat de l'operation.</param>
        public static void AjouterBarrique(Barrique barrique, BusinessResult br)
        {
            Requires.NotNull(br, "br");

            // The session is opened before ContenantDAL.AjouterContenant, so the container insert
            // and the barrel insert both run while it is active.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BarriqueDAL)))
            {
                ContenantDAL.AjouterContenant(barrique, br);

                Requires.NotNull(barrique, "barrique");

                const string SQL = "INSERT INTO Cuverie.Barrique"
                                   + "(ContenantId, DomaineId, ModeleBarriqueId, NbPassagesVins, DtAchat, DtFabrication) "
                                   + "VALUES (@BARRIQUECONTENANTID, @DOMAINEID, @MODELEBARRIQUEID, @NBPASSAGESVINS, @DTACHAT, @DTFABRICATION)";

                // The barrel insert is skipped when the container insert has recorded an error in
                // br.
                if (br.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                    {
                        // BarriqueContenantId is bound to barrique.Id, so the barrel row uses the
                        // container's Id as its key within the current domain.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.BarriqueContenantId.ParameterName, barrique.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.ModeleBarriqueId.ParameterName, barrique.ModeleBarriqueId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.NbPassagesVins.ParameterName, barrique.NbPassagesVins));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.DtAchat.ParameterName, barrique.DtAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.DtFabrication.ParameterName, barrique.DtFabrication));

                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet d'enregistrer les modifications sur une barrique a la demande Modifier.
        /// </summary>
        /// <param name="barrique">Barrique a modifier.</param>
        /// <param name="br">Resultat de l'operation.</param>
        /// <returns>true si l'opération a réussi, sinon false.</returns>
        public static bool ModifierBarrique(Barrique barrique, BusinessResult br)
        {
            bool rslt = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BarriqueDAL)))
            {
                // rslt first holds the outcome of the container update. The barrel update runs
                // only if that outcome is true and br has no error, and then rslt is replaced by
                // the barrel update's outcome.
                rslt = ContenantDAL.ModifierContenant(barrique, br);

                Requires.NotNull(br, "br");
                Requires.NotNull(barrique, "barrique");

                const string SQL = "UPDATE Cuverie.Barrique SET ModeleBarriqueId = @MODELEBARRIQUEID, NbPassagesVins = @NBPASSAGESVINS, "
                                   + "DtAchat = @DTACHAT, DtFabrication = @DTFABRICATION "
                                   + "WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @BARRIQUECONTENANTID)";

                if (rslt && br.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.BarriqueContenantId.ParameterName, barrique.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.ModeleBarriqueId.ParameterName, barrique.ModeleBarriqueId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.NbPassagesVins.ParameterName, barrique.NbPassagesVins));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.DtAchat.ParameterName, barrique.DtAchat));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.DtFabrication.ParameterName, barrique.DtFabrication));

                        // CommandResult is compared with zero as an affected-row count. A value of
                        // 0 means no Barrique row matched the domain and Id, so the method returns
                        // false even though the container update returned true.
                        rslt = (cmd.ExecuteNonQuery().CommandResult > 0);
                    }
                }

                // Completion depends only on br, so a false result with no error still completes
                // the session.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return rslt;
        }

        /// <summary>
        /// Permet de supprimer une barrique depuis son identifiant a la demande Supprimer.
        /// </summary>
        /// <param name="barriqueId">Identifiant de la barrique a supprimer.</param>
        /// <returns>Retourne le résultat de l'opération.</returns>
        public static BusinessResult SupprimerBarriqueParId(Guid barriqueId)
        {
            // This method creates its own BusinessResult and returns it, so errors are reported
            // through the return value rather than a caller-supplied result.
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(BarriqueDAL)))
            {
                const string SQL = "DELETE FROM Cuverie.Barrique WHERE (DomaineId = @DOMAINEID) AND (ContenantId = @BARRIQUECONTENANTID)";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL))
                {
                    // The delete helper receives the session, the command, the Cuverie schema, the
                    // Barrique table name and the Id being deleted. It is disposed right after the
                    // delete runs.
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Barrique, barriqueId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.BarriqueContenantId.ParameterName, barriqueId));

                        cmd.ExecuteNonQuery();
                    }
                }

                // The barrel row is deleted before its container row, which is the reverse of the
                // insert order. The container is deleted only if the first delete left br
                // successful.
                if (br.IsSuccess)
                {
                    ContenantDAL.SupprimerContenantParId(barriqueId, br);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #region Utilitaires

        /// <summary>
        /// Permet de construire la clause WHERE de la requete.
        /// </summary>
        /// <param name="filtre">Le filtre applique sur la liste.</param>
        /// <param name="parametresSQLWhere">Liste contenant tous les parametres.</param>
        /// <returns>Retourne la SQL de la clause WHERE.</returns>
        private static StringBuilder ConstruireClauseWhere(BarriqueLookupFilter filtre, List<SqlParameter> parametresSQLWhere)
        {
            // Every condition starts with " AND " so that the fragment can follow the domain
            // condition directly. A null filter, or a filter with no criteria set, returns an
            // empty builder and adds no parameter.
            StringBuilder clauseFiltreWhere = new StringBuilder();

            if (filtre != null)
            {
                // GuidHelper.IsNullOrEmpty treats an empty Guid as unset, so Guid.Empty never
                // produces a condition on company, place, building or model.
                if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                {
                    clauseFiltreWhere.Append(" AND (cont.SocieteId = @SOCIETEID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.SocieteId.ParameterName, filtre.EntrepriseId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                {
                    clauseFiltreWhere.Append(" AND (cont.DepotId = @DEPOTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DepotId.ParameterName, filtre.LieuId));
                }

                if (!GuidHelper.IsNullOrEmpty(filtre.BatimentId))
                {
                    clauseFiltreWhere.Append(" AND (cont.BatimentId = @BATIMENTID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.BatimentId.ParameterName, filtre.BatimentId));
                }

                // A capacity bound of zero or less is ignored. For example, CapaciteMin 225 with
                // CapaciteMax 0 adds only "cont.Capacite >= @CAPACITEMIN" with the value 225. Two
                // positive bounds give an inclusive range on both ends.
                if (filtre.CapaciteMin.HasValue)
                {
                    if (filtre.CapaciteMin.Value > Decimal.Zero)
                    {
                        clauseFiltreWhere.Append(" AND (cont.Capacite >= @CAPACITEMIN)");
                        // These two parameters use literal names that must match the @CAPACITEMIN
                        // and @CAPACITEMAX placeholders written above. The other parameters take
                        // their names from ParametresSQLParametres.
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMIN", filtre.CapaciteMin.Value));
                    }
                }

                if (filtre.CapaciteMax.HasValue)
                {
                    if (filtre.CapaciteMax.Value > Decimal.Zero)
                    {
                        clauseFiltreWhere.Append(" AND (cont.Capacite <= @CAPACITEMAX)");
                        parametresSQLWhere.Add(SqlParameterHelper.GetParameter("CAPACITEMAX", filtre.CapaciteMax.Value));
                    }
                }

                // This condition targets the barr alias, so it depends on the Barrique join in the
                // main query.
                if (!GuidHelper.IsNullOrEmpty(filtre.ModeleBarriqueId))
                {
                    clauseFiltreWhere.Append(" AND (barr.ModeleBarriqueId = @MODELEBARRIQUEID)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Barrique.ModeleBarriqueId.ParameterName, filtre.ModeleBarriqueId));
                }

                // Stockage and Vinification filter only when they are true, and the bound value is
                // then always true. A false flag means "no condition", not "flag must be false".
                if (filtre.Stockage)
                {
                    clauseFiltreWhere.Append(" AND (cont.Stockage = @STOCKAGE)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Stockage.ParameterName, filtre.Stockage));
                }

                if (filtre.Vinification)
                {
                    clauseFiltreWhere.Append(" AND (cont.Vinification = @VINIFICATION)");
                    parametresSQLWhere.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Vinification.ParameterName, filtre.Vinification));
                }
            }

            return clauseFiltreWhere;
        }
        #endregion
    }
}
