/*
 * Reads and writes container groups and their dated membership movements in the Cuverie schema,
 * with every query restricted to the current domain. Membership at a date is derived from the
 * movement history: for each container, the movements up to that date are ranked newest first by
 * Dt and then by entry timestamp, and the container counts as a member only when the top-ranked
 * movement is an entry. Each public method opens its own GCDataAccessSession tied to the caller's
 * BusinessResult, runs its command or commands, and calls Complete only while that result still
 * reports success. Rows are turned into GroupeContenants and GroupeContenantsMvt objects by the
 * two internal reader helpers at the end, which expect the exact column names the queries select.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;

#endregion Usings

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    
    /// <summary>
    /// Static and without fields, so calls share no state beyond the domain id each query reads
    /// from CVInfos.RenvoyerDomaineId or GCService.RenvoyerDomaine; no method reuses another's
    /// session, not even ContenantAppartientAUnGroupeEnDate, which calls
    /// ChargerGroupeContenantsParId only after its own session is disposed.
    /// </summary>
    public static class GroupeContenantsDAL
    {
        /// <summary>
        /// Retourne la liste des contenants contenus dans le groupe à la date et d'un même typeContenant
        /// </summary>
        public static List<Guid> ChargerContenantsIdsAppartenantAUnGroupeEnDate(DateTime date, TypeContenantEnum typeContenantId, BusinessResult br)
        {
            // Comes back empty when no container qualifies. The Ids are in reader order because
            // the query has no ORDER BY, and each container appears at most once per top-ranked
            // row.
            List<System.Guid> contenants = new List<System.Guid>();

            // The session collects failures in br; the check before Complete relies on that, so
            // the session is disposed without Complete whenever an earlier step marked br as
            // failed.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                // on récupère la date max du contenant qui est connu il existe dans le groupe
                string sql = "SELECT mvt.ContenantId" +
                      " FROM (SELECT ContenantId, TypeMvtESId, GroupeContenantsId," +
                                   " RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang" +
                              " FROM Cuverie.GroupeContenantsMvt" +
                              " WHERE (DomaineId = @DOMAINEID) AND (Dt <= @Dt)" +
                             " ) AS mvt" +
                      " INNER JOIN Cuverie.GroupeContenants AS gc ON (mvt.GroupeContenantsId = gc.Id) " +
                      " WHERE (mvt.Rang = 1) AND (mvt.TypeMvtESId = @TypeMvtESId)" +
                       " AND (gc.TypeContenantId = @TypeContenantId)";

                // RANK partitions by ContenantId across all groups, so only a container's single
                // latest movement up to the date counts. Example: C enters G1 on 1 March and exits
                // G1 on 10 March; at 5 March the rank 1 row is the entry and C is returned, while
                // at 15 March the rank 1 row is the exit and C is not. Type and entry filters are
                // applied after ranking, so an older entry never takes the place of a newer exit.
                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));
                    // The raw constant CuverieCst.TypeMouvementES.ENTREE is compared with
                    // TypeMvtESId, while AjouterGroupeContenantsMvts stores
                    // EnumHelper.GetDataValue of the movement type, so this constant must equal
                    // the stored value for an entry.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));
                    // Group types are stored as their data value text from
                    // EnumHelper.GetDataValue, the same form written by AjouterGroupeContenants
                    // and read back by ChargerGroupeContenantsDepuisDataReader.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue<TypeContenantEnum>(typeContenantId)));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Only the ContenantId column is selected, so nothing else from the
                            // movement or the group is read here.
                            contenants.Add(DataReaderHelper.GetValue<System.Guid>(dataReader, "ContenantId"));
                        }
                    }
                }
                // The same commit rule closes every method in this class: a failure already
                // recorded in br leaves the session uncommitted when the using block disposes it.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return contenants;
        }

        /// <summary>
        /// Returns null when no group has this Id in the current domain. Because of the inner join
        /// on VueGroupeContenantsIdEstSurUnPlan, a group that has no row in that view also comes
        /// back as null.
        /// </summary>
        public static GroupeContenants ChargerGroupeContenantsParId(System.Guid groupeContenantsId, BusinessResult br)
        {
            GroupeContenants groupeContenants = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT gc.Id, gc.Code, gc.SocieteId, gc.DepotId, gc.TypeContenantId,  gc.Observations, SurPlan.EstSurUnPlan" +
                    " FROM Cuverie.GroupeContenants gc INNER JOIN Cuverie.VueGroupeContenantsIdEstSurUnPlan surPlan ON (surPlan.DomaineId = gc.DomaineId) AND (surPlan.Id = gc.Id)" +
                    " WHERE (gc.DomaineId=@DOMAINEID) AND (gc.Id = @ID) ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    // This method takes the domain from GCService.RenvoyerDomaine through
                    // SetParam, while the insert and the list query bind CVInfos.RenvoyerDomaineId
                    // through SqlParameterHelper.
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Id.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        // Only the first row is mapped; any further rows are ignored.
                        if (dataReader.Read())
                        {
                            groupeContenants = ChargerGroupeContenantsDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }


            return groupeContenants;
        }

        /// <summary>
        /// Passing a null filter skips every filter branch, so the result is every group of the
        /// domain that has a row in the view, ordered by Code.
        /// </summary>
        public static List<GroupeContenants> ChargerGroupesContenants(BusinessResult br)
        {
            return ChargerGroupesContenantsAvecFiltre(null, br);
        }

        /// <summary>
        /// Builds extra WHERE conditions from the filter, inserts them into the {0} slot of the
        /// base query, and binds only the parameters those conditions name. Results are ordered by
        /// Code and come back as an empty list when nothing matches.
        /// </summary>
        public static List<GroupeContenants> ChargerGroupesContenantsAvecFiltre(GroupeContenantsLookupFilter filtre, BusinessResult br)
        {
            List<GroupeContenants> groupesContenantsList = new List<GroupeContenants>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                // The {0} placeholder sits after the domain condition and before ORDER BY, so each
                // added fragment has to begin with AND.
                string sql = "SELECT gc.Id, gc.Code, gc.SocieteId, gc.DepotId, gc.TypeContenantId, gc.Observations, SurPlan.EstSurUnPlan" +
                    " FROM Cuverie.GroupeContenants gc" +
                    " INNER JOIN Cuverie.VueGroupeContenantsIdEstSurUnPlan surPlan ON (surPlan.DomaineId = gc.DomaineId) AND (surPlan.Id = gc.Id) WHERE (gc.DomaineId = @DOMAINEID) {0}" +
                    " ORDER BY gc.Code";

                // Left empty when filtre is null, in which case string.Format inserts an empty
                // string and the query filters on domain alone.
                StringBuilder where = new StringBuilder();
                if (filtre != null)
                {
                    // TOUS adds no type condition at all.
                    if (filtre.TypeContenantId != TypeContenantEnum.TOUS)
                    {
                        // Only Cuve and PRM become a type condition, using the stored data value
                        // placed inside quotes in the SQL text.
                        if (filtre.TypeContenantId == TypeContenantEnum.Cuve || filtre.TypeContenantId == TypeContenantEnum.PRM)
                        {
                            where.AppendFormat(" AND TypeContenantId = '{0}'", EnumHelper.GetDataValue<TypeContenantEnum>(filtre.TypeContenantId));
                        }
                        else
                        {
                            // Any other type returns the empty list before a command is created;
                            // the using block still disposes the session, but Complete is never
                            // called.
                            return groupesContenantsList;
                        }
                    }

                    // EntrepriseId maps to the SocieteId column. The fragment holds the parameter
                    // name, not the value, and the value is bound later under the same test; both
                    // tests must stay in step so that every parameter named in the SQL text is
                    // bound.
                    if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                    {
                        where.AppendFormat(" AND SocieteId = {0}", ParametresSQLParametres.GroupeContenants.SocieteId.ParameterName);
                    }

                    // LieuId maps to DepotId, using the same two-step pattern as SocieteId: the
                    // name goes into the text here and the value is bound further down.
                    if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                    {
                        where.AppendFormat(" AND DepotId = {0}", ParametresSQLParametres.GroupeContenants.DepotId.ParameterName);
                    }

                }

                // InvariantCulture keeps the formatting independent of the thread culture; where
                // is a StringBuilder, so string.Format writes out its current text.
                using (DataAccessCommand da = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, sql, where)))
                {
                    // The domain parameter is always bound, because the base query always filters
                    // on it, whatever the filter holds.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // These checks repeat the ones used to build the WHERE text, so a Guid is
                    // bound exactly when its condition is present.
                    if (filtre != null)
                    {
                        if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                        {
                            da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.SocieteId.ParameterName, filtre.EntrepriseId));
                        }

                        if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                        {
                            da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.DepotId.ParameterName, filtre.LieuId));
                        }
                    }

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        // Each row goes through the shared mapper, which needs the seven columns
                        // selected above.
                        while (dataReader.Read())
                        {
                            GroupeContenants groupeContenant = ChargerGroupeContenantsDepuisDataReader(dataReader);
                            groupesContenantsList.Add(groupeContenant);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return groupesContenantsList;
        }

        /// <summary>
        /// Inserts one group row. The caller supplies the Id, since nothing here generates it, and
        /// the DomaineId comes from CVInfos rather than from the object.
        /// </summary>
        public static void AjouterGroupeContenants(GroupeContenants groupeContenants, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "INSERT INTO Cuverie.GroupeContenants (Id, DomaineId, TypeContenantId, SocieteId, DepotId, Code, Observations)" +
                             "VALUES(@Id, @DomaineId, @TypeContenantId, @SocieteId, @DepotId, @Code, @Observations)";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    // Parameter names come from ParametresSQLParametres and must match the @ names
                    // in the VALUES list.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Id.ParameterName, groupeContenants.Id));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The enum is stored as its data value so that
                    // ChargerGroupeContenantsDepuisDataReader can convert it back with
                    // GetValueOfEnum.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue<TypeContenantEnum>(groupeContenants.TypeContenantId)));
                    // The object's EntrepriseId and LieuId are written to the SocieteId and
                    // DepotId columns; the reader helper maps them back the same way.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.SocieteId.ParameterName, groupeContenants.EntrepriseId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.DepotId.ParameterName, groupeContenants.LieuId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Code.ParameterName, groupeContenants.Code));                    
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Observations.ParameterName, groupeContenants.Observations));

                    // The affected row count is not read here.
                    da.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Rewrites the type, company, depot, code and observations of the group that has this Id
        /// in the current domain. Id and DomaineId are never changed. Returns false when no row
        /// matched.
        /// </summary>
        public static bool ModifierGroupeContenants(GroupeContenants groupeContenants, BusinessResult br)
        {
            bool estModifie = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "UPDATE Cuverie.GroupeContenants"
                             + " SET TypeContenantId = @TypeContenantId, SocieteId = @SocieteId, DepotId = @DepotId, Code = @Code, Observations = @Observations"
                             + " WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Id.ParameterName, groupeContenants.Id));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue<TypeContenantEnum>(groupeContenants.TypeContenantId)));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.SocieteId.ParameterName, groupeContenants.EntrepriseId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.DepotId.ParameterName, groupeContenants.LieuId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Code.ParameterName, groupeContenants.Code));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Observations.ParameterName, groupeContenants.Observations));

                    // CommandResult carries the affected row count; for example, an unknown Id
                    // gives 0 and therefore false.
                    estModifie = da.ExecuteNonQuery().CommandResult > 0;
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estModifie;
        }

        /// <summary>
        /// Removes only the group row for this Id in the current domain. Its rows in
        /// GroupeContenantsMvt are not touched here;
        /// SupprimerGroupeContenantsMvtsParGroupeContenantsId removes those.
        /// </summary>
        public static void SupprimerGroupeContenantsParId(System.Guid groupeContenantsId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "DELETE FROM Cuverie.GroupeContenants WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenants.Id.ParameterName, groupeContenantsId));
                    da.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
               

        /// <summary>
        /// Returns the containers counted in one group at a date, wrapped with that date and group
        /// Id. When nothing qualifies, Composition is simply left empty.
        /// </summary>
        public static CompositionGroupeContenantsEnDate ChargerCompositionGroupeContenantsEnDate(System.Guid groupeContenantsId, DateTime date, BusinessResult br)
        {
            CompositionGroupeContenantsEnDate modeleCompo = null;
            List<Guid> contenantId = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                // Unlike the query in ChargerContenantsIdsAppartenantAUnGroupeEnDate, the group
                // filter here is applied before ranking, so a container's latest movement is
                // looked up within this group only. Example: C enters G1 on 1 March and then
                // enters G2 on 5 March with no exit from G1; at 10 March this query for G1 still
                // ranks the 1 March entry first and lists C.
                string sql = "SELECT ContenantId FROM ( SELECT ContenantId, TypeMvtESId,RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) As Rang "
                                + "FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID AND Dt <= @Dt "
                                + "AND GroupeContenantsId = @GroupeContenantsId "
                                + " ) AS Composition "
                                + "WHERE Rang = 1 AND TypeMvtESId = @TypeMvtESId";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            contenantId.Add(DataReaderHelper.GetValue<System.Guid>(dataReader, "ContenantId"));
                        }
                    }

                    // Created only after the reader has been read to the end, so Date and
                    // GroupeContenantsId echo the arguments exactly.
                    modeleCompo = new CompositionGroupeContenantsEnDate()
                    {
                        Date = date,
                        GroupeContenantsId = groupeContenantsId,
                    };

                    // AddRange requires Composition to be non-null, so
                    // CompositionGroupeContenantsEnDate must create that collection itself.
                    modeleCompo.Composition.AddRange(contenantId);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return modeleCompo;
        }

        /// <summary>
        /// Maps each ContenantId to its latest movement up to the date across all groups, keeping
        /// it only when that movement is an entry; the GroupeContenantsId of each value tells which
        /// group the container is in.
        /// </summary>
        internal static Dictionary<Guid, GroupeContenantsMvt> ChargerDerniersMouvementsEntreesParGroupesContenantsEnDate(DateTime date, BusinessResult br)
        {
            Dictionary<Guid, GroupeContenantsMvt> hashGroupeMvt = new Dictionary<Guid, GroupeContenantsMvt>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                // Here the ranking orders by Dt alone, without DtHeureSaisie as a tie breaker, and
                // the movement columns are selected in full so the movement mapper can build whole
                // objects.
                string sql = "SELECT Id, GroupeContenantsId, ContenantId, TypeMvtESId, Dt FROM" +
                              " ( SELECT Id, GroupeContenantsId, ContenantId, TypeMvtESId, Dt, RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC) As Rang" +
                                 " FROM Cuverie.GroupeContenantsMvt" +
                                 " WHERE (DomaineId = @DomaineId) AND (Dt<=@Dt)" +
                                 " ) AS mvt" +
                              " WHERE (Rang = 1) AND (TypeMvtESId = @TypeMvtESId);";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            GroupeContenantsMvt mouvement = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                            // Dictionary.Add throws on a key that is already present, so this loop
                            // expects one row per ContenantId.
                            hashGroupeMvt.Add(mouvement.ContenantId, mouvement);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return hashGroupeMvt;
        }

        /// <summary>
        /// Returns every movement of the group, entries and exits alike, whose Dt equals the date
        /// exactly. Stored Dt values are truncated to midnight by AjouterGroupeContenantsMvts, so a
        /// date that carries a time of day matches nothing.
        /// </summary>
        public static List<GroupeContenantsMvt> ChargerMouvementsGroupeContenantsEnDate(System.Guid groupeContenantsId, DateTime date, BusinessResult br)
        {
            List<GroupeContenantsMvt> groupeMvts = new List<GroupeContenantsMvt>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID" +
                                " AND GroupeContenantsId = @GroupeContenantsId " +
                                " AND Dt = @Dt";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            GroupeContenantsMvt mouvement = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                            groupeMvts.Add(mouvement);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return groupeMvts;
        }

        /// <summary>
        /// True as soon as any movement row exists for the container in the domain, whatever its
        /// type, date or group. A container that entered a group and later left it still returns
        /// true.
        /// </summary>
        public static bool ContenantAppartientAUnGroupe(System.Guid contenantId, BusinessResult br)
        {
            bool estPresent = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT TOP 1 Id FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID" +
                                " AND ContenantId = @ContenantId ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));
                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        estPresent = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estPresent;
        }

        /// <summary>
        /// True when the container's latest movement up to the date is an entry into some group. In
        /// that case the out value is loaded afterwards through ChargerGroupeContenantsParId;
        /// otherwise it stays null.
        /// </summary>
        public static bool ContenantAppartientAUnGroupeEnDate(System.Guid contenantId, DateTime date, out GroupeContenants groupeContenants, BusinessResult br)
        {
            bool estPresent = false;

            // Out parameters must be assigned on every path, so null is set first; it stays null
            // whenever estPresent is false.
            groupeContenants = null;
            Guid groupeContenantsId = Guid.Empty;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                //On sélectionne le dernier mouvement
                string sql = "SELECT mvt.GroupeContenantsId FROM (SELECT TypeMvtESId, GroupeContenantsId," +
                                                                  " RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang" +
                                                                    " FROM Cuverie.GroupeContenantsMvt WHERE (DomaineId=@DOMAINEID) AND (Dt <= @Dt)" +
                                                                   " AND (ContenantId = @ContenantId) ) AS mvt WHERE (mvt.Rang = 1) AND (mvt.TypeMvtESId = @TypeMvtESId)";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        estPresent = dataReader.Read();
                        if (estPresent)
                        {
                            groupeContenantsId = DataReaderHelper.GetValue<System.Guid>(dataReader, "GroupeContenantsId");
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The lookup runs only after the first session has been disposed. estPresent can still
            // be true while groupeContenants stays null, if the group row or its view row is
            // missing.
            if (estPresent && !GuidHelper.IsNullOrEmpty(groupeContenantsId))
            {
                // The lookup writes to its own BusinessResult, which is then merged into br so the
                // caller sees any failure from either step.
                BusinessResult resultParcel = new BusinessResult();
                groupeContenants = ChargerGroupeContenantsParId(groupeContenantsId, resultParcel);
                br.Merge(resultParcel);
            }

            return estPresent;
        }

        /// <summary>
        /// GROUP BY Dt returns each date on which the group has at least one movement, entry or
        /// exit, once and in ascending order.
        /// </summary>
        public static List<DateTime> DonnerDatesCompositionsParGroupeContenantsId(System.Guid groupeContenantsId, BusinessResult br)
        {
            List<DateTime> dates = new List<DateTime>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT Dt AS Dt FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID" +
                                " AND GroupeContenantsId = @GroupeContenantsId " +
                                " GROUP BY Dt ORDER BY Dt";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            dates.Add(DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return dates;
        }

        /// <summary>
        /// Returns the container's first movement dated strictly after the date, in any group and
        /// of either type, or null when none exists.
        /// </summary>
        public static GroupeContenantsMvt DonnerProchainMouvementGroupeContenantsDuContenant(System.Guid contenantId, DateTime date, BusinessResult br)
        {
            GroupeContenantsMvt contenantGroupeMvt = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                // ORDER BY Dt ASC picks the earliest later date; among several movements on that
                // date, DtHeureSaisie DESC picks the one entered most recently.
                string sql = "SELECT TOP 1 Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt FROM Cuverie.GroupeContenantsMvt" +
                        " WHERE Dt > @Dt AND DomaineId=@DOMAINEID" +
                        " AND ContenantId = @ContenantId " +
                        " ORDER BY Dt ASC, DtHeureSaisie DESC";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, date));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            contenantGroupeMvt = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return contenantGroupeMvt;
        }

        /// <summary>
        /// Inserts the movements one at a time on a single command inside one session, so they are
        /// committed together only if br stays successful. An empty list inserts nothing.
        /// </summary>
        public static void AjouterGroupeContenantsMvts(List<GroupeContenantsMvt> groupeContenantsMvts, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "INSERT INTO Cuverie.GroupeContenantsMvt (Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt, DtHeureSaisie, DomaineId)" +
                             " VALUES (@Id, @ContenantId, @TypeMvtESId, @GroupeContenantsId, @Dt, @DTHEURESAISIE, @DomaineId)";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    // The command is reused, so its parameters are added afresh for each item and
                    // cleared after execution; without the Clear the second item would add names
                    // that are already present.
                    foreach (GroupeContenantsMvt item in groupeContenantsMvts)
                    {
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Id.ParameterName, item.Id));
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.ContenantId.ParameterName, item.ContenantId));
                        // The movement type is stored as its data value, which the ranking queries
                        // compare with CuverieCst.TypeMouvementES.ENTREE.
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.TypeMvtESId.ParameterName, EnumHelper.GetDataValue<TypeMouvementESEnum>(item.TypeMouvementES)));
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.GroupeContenantsId.ParameterName, item.GroupeContenantsId));
                        // Only the date part is kept, for example 5 March at 14:30 is stored as 5
                        // March at 00:00, which is what the exact match in
                        // ChargerMouvementsGroupeContenantsEnDate relies on.
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Dt.ParameterName, item.Dt.Date));
                        // DtHeureSaisie gets the local current time. It breaks ties between
                        // movements that share a Dt in the ranking queries and in
                        // DonnerProchainMouvementGroupeContenantsDuContenant.
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.DtHeureSaisie.ParameterName, DateTime.Now));
                        // The domain comes from CVInfos for every row, not from the movement
                        // object.
                        da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        da.ExecuteNonQuery();
                        da.Parameters.Clear();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes each listed movement by Id in the current domain, reusing one command. Ids that
        /// match no row delete nothing.
        /// </summary>
        public static void SupprimerGroupeContenantsMvts(IList<System.Guid> mvtsIds, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "DELETE FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    foreach (System.Guid mvtId in mvtsIds)
                    {
                         // Each delete runs inside a GCDataAccessSessionDelete scope built from
                         // the session, the command, the schema, the table and the movement Id,
                         // and that scope is disposed after the delete.
                         using (new GCDataAccessSessionDelete(
                                                            session,
                                                            da,
                                                            CommonCst.SchemaBDDGC.Cuverie,
                                                            CommonCst.TablesGC.Cuverie.GroupeContenantsMvt,
                                                            mvtId))
                        {
                            // Parameters are re-added on each pass because they were cleared at
                            // the end of the previous one.
                            da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                            da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.Id.ParameterName, mvtId));
                            da.ExecuteNonQuery();
                            // Clearing inside the scope leaves the command empty for the next Id.
                            da.Parameters.Clear();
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
        /// Deletes every movement of one group in a single statement. Here the
        /// GCDataAccessSessionDelete scope receives the group Id, whereas
        /// SupprimerGroupeContenantsMvts passes a movement Id.
        /// </summary>
        public static void SupprimerGroupeContenantsMvtsParGroupeContenantsId(System.Guid groupeContenantsId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "DELETE FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                     using (new GCDataAccessSessionDelete(
                                                            session,
                                                            da,
                                                            CommonCst.SchemaBDDGC.Cuverie,
                                                            CommonCst.TablesGC.Cuverie.GroupeContenantsMvt,
                                                            groupeContenantsId))
                     {
                         da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                         da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));
                         da.ExecuteNonQuery();
                     }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// True when at least one MvtDetail row in the domain refers to the group. The starting
        /// value is always overwritten by the result of Read.
        /// </summary>
        public static bool EstUtiliseParMvtDetail(System.Guid groupeContenantsId, BusinessResult br)
        {
            bool estUtilise = true;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT TOP 1 Id FROM Cuverie.MvtDetail WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GROUPECONTENANTSID ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.GroupeContenantsId.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        // TOP 1 means a single matching row is enough, and Read reports whether
                        // that row exists.
                        estUtilise = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estUtilise;
        }

        /// <summary>
        /// Same check as EstUtiliseParMvtDetail, run against OpeDetail.
        /// </summary>
        public static bool EstUtiliseParOpeDetail(System.Guid groupeContenantsId, BusinessResult br)
        {
            bool estUtilise = true;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT TOP 1 Id FROM Cuverie.OpeDetail WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.GroupeContenantsId.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        estUtilise = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estUtilise;
        }

        /// <summary>
        /// True when the group appears in any Arc row of the domain, either as the son or as the
        /// father group.
        /// </summary>
        public static bool EstUtiliseParArc(System.Guid groupeContenantsId, BusinessResult br)
        {
            bool estUtilise = true;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT TOP 1 FilsId FROM Cuverie.Arc WHERE (DomaineId=@DOMAINEID) AND (GroupeContenuFilsId = @GroupeContenuFilsId OR " +
                             " GroupeContenuPereId = @GroupeContenuPereId)";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // The same group Id is bound to two separately named parameters, one for each
                    // side of the OR.
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuFilsId.ParameterName, groupeContenantsId));
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuPereId.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        estUtilise = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estUtilise;
        }

        /// <summary>
        /// Same check run against GroupeMesures; the parameter name comes from
        /// ParametresSQLAnalyses.
        /// </summary>
        public static bool EstUtiliseParGroupeMesures(System.Guid groupeContenantsId, BusinessResult br)
        {
            bool estUtilise = true;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(GroupeContenantsDAL)))
            {
                string sql = "SELECT TOP 1 Id FROM Cuverie.GroupeMesures WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";

                using (DataAccessCommand da = session.CreateSqlCommand(sql))
                {
                    da.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    da.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.GroupeContenantsId.ParameterName, groupeContenantsId));

                    using (DataAccessReaderResult dataReader = da.ExecuteReader())
                    {
                        estUtilise = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return estUtilise;
        }

        /// <summary>
        /// Needs the columns Id, Code, SocieteId, Observations, DepotId, TypeContenantId and
        /// EstSurUnPlan, which both group queries select. SocieteId and DepotId fill EntrepriseId
        /// and LieuId, and the stored type text is converted back to TypeContenantEnum.
        /// </summary>
        internal static GroupeContenants ChargerGroupeContenantsDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new GroupeContenants()
            {
                Id = DataReaderHelper.GetValue<System.Guid>(dataReader, "Id"),
                Code = DataReaderHelper.GetStringValue(dataReader, "Code"),
                EntrepriseId = DataReaderHelper.GetValue<System.Guid>(dataReader, "SocieteId"),
                Observations = DataReaderHelper.GetStringValue(dataReader, "Observations"),
                LieuId = DataReaderHelper.GetValue<System.Guid>(dataReader, "DepotId"),
                TypeContenantId = EnumHelper.GetValueOfEnum<TypeContenantEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeContenantId")),
                EstSurUnPlan = DataReaderHelper.GetValue<bool>(dataReader, "EstSurUnPlan")
            };
        }

        /// <summary>
        /// Needs the columns Id, GroupeContenantsId, ContenantId, Dt and TypeMvtESId, which the
        /// three movement queries that call it select. DtHeureSaisie is not read, and the stored
        /// type text is converted back to TypeMouvementESEnum.
        /// </summary>
        internal static GroupeContenantsMvt ChargerGroupeContenantsMvtDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new GroupeContenantsMvt()
            {
                Id = DataReaderHelper.GetValue<System.Guid>(dataReader, "Id"),
                GroupeContenantsId = DataReaderHelper.GetValue<System.Guid>(dataReader, "GroupeContenantsId"),
                ContenantId = DataReaderHelper.GetValue<System.Guid>(dataReader, "ContenantId"),
                Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"),
                TypeMouvementES = EnumHelper.GetValueOfEnum<TypeMouvementESEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeMvtESId")),
            };
        }
    }
}
