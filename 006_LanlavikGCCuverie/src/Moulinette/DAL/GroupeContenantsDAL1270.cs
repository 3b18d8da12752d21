/*
 * Reads and writes container groups in the Cuverie schema, together with the dated entry and exit
 * movements in GroupeContenantsMvt that record which containers a group holds over time, and
 * checks whether other tables still reference a group. Each method opens its own Connect, limits
 * its SQL to the domain from CVInfos.RenvoyerDomaineId, and hands any SqlException to
 * GcSqlExceptionHandler, which records it in the caller's BusinessResult instead of throwing.
 * Membership at a date comes from ranking a container's movements by Dt and then DtHeureSaisie,
 * newest first; the top row counts only if it is an entry. Writes run in a TransactionScope that
 * commits only while br reports success. Two row mappers at the end build GroupeContenants1270 and
 * GroupeContenantsMvt1270 for the load methods.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Analyses.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.GC.Cuverie.Traçabilite.DAL;
using Lanlavik.Progiciel.Data;
using Lanlavik.GC.Cuverie.Entities;
using System.Globalization;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// Static class with no fields. Each call opens and disposes its own connection, so no call
    /// depends on state left by an earlier call. ContenantAppartientAUnGroupeEnDate is the only
    /// member that calls another load method.
    /// </summary>
    public static class GroupeContenantsDAL1270
    {
        /// <summary>
        /// Returns the IDs of containers whose latest movement on or before date is an entry into a
        /// group of the given container type. The list is empty when nothing matches. After a SQL
        /// failure the list holds only the rows read before the failure, and the error is in br.
        /// </summary>
        public static List<Guid> ChargerContenantsIdsAppartenantAUnGroupeEnDate(DateTime date, TypeContenantEnum1270 typeContenantId, BusinessResult br)
        {
            var ids = new List<Guid>();

            using (Connect cx = new Connect())
            {
                
                // RANK numbers each container's movements across all groups, newest Dt first, with
                // ties on Dt broken by the latest DtHeureSaisie. Only the top row is kept, and
                // then it is filtered on entry type and group type. Example: container A enters
                // group G on day 1 and leaves it on day 5. Asked for day 3, the top row is the
                // day-1 entry, so A is returned. Asked for day 6, the top row is the exit, so A is
                // dropped; the query does not fall back to the older entry.
                string req = "SELECT mvt.ContenantId " +
                            "FROM " +
                                "(SELECT ContenantId, TypeMvtESId, GroupeContenantsId, RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang " +
                                "FROM Cuverie.GroupeContenantsMvt " +
                                "WHERE (DomaineId = @DOMAINEID) AND (Dt <= @Dt) ) AS mvt " +
                                "INNER JOIN Cuverie.GroupeContenants AS gc ON (mvt.GroupeContenantsId = gc.Id)  " +
                            "WHERE (mvt.Rang = 1) " +
                                "AND (mvt.TypeMvtESId = @TypeMvtESId) " +
                                "AND (gc.TypeContenantId = @TypeContenantId)";
                                

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        // Every query in this class filters on the current domain ID, so rows that
                        // belong to other domains are never read or changed.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, new Int32?(CVInfos.RenvoyerDomaineId())));     
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));  
                        // The entry type is checked after ranking, not inside the ranked subquery.
                        // This order is what makes a container whose latest movement is an exit
                        // count as outside every group.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));                                                
                        // The enum is stored as its data value from EnumHelper.GetDataValue. The
                        // row mappers below read it back with EnumHelper.GetValueOfEnum.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue<TypeContenantEnum1270>(typeContenantId)));   
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // RANK gives the same rank to rows that tie on both Dt and
                                // DtHeureSaisie, so such a container can be added more than once.
                                ids.Add(dataReader.GetValue<Guid>("ContenantId"));          
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        // The exception is not rethrown, so the caller must check br to tell a
                        // failed query from an empty result.
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return ids;
        }
        
        /// <summary>
        /// Loads one group by ID. It returns null when no row matches or when the query fails; a
        /// failure is recorded in br.
        /// </summary>
        public static GroupeContenants1270 ChargerGroupeContenantsParId(Guid groupeContenantsId, BusinessResult br)
        {
            
            GroupeContenants1270 groupeContenants = null;

            using (Connect cx = new Connect())
            {
                // The inner join to VueGroupeContenantsIdEstSurUnPlan supplies EstSurUnPlan. A
                // group with no row in that view is not found and the method returns null.
                string req = "SELECT gc.Id, gc.Code, gc.SocieteId, gc.DepotId, gc.TypeContenantId,  gc.Observations, SurPlan.EstSurUnPlan FROM Cuverie.GroupeContenants gc " +
							"INNER JOIN Cuverie.VueGroupeContenantsIdEstSurUnPlan surPlan ON (surPlan.DomaineId = gc.DomaineId) AND (surPlan.Id = gc.Id) " +
							"WHERE (gc.DomaineId=@DOMAINEID) AND (gc.Id = @ID) ";   
                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Id.ParameterName, groupeContenantsId));
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            // Only the first row is mapped; any further rows are ignored.
                            if (dataReader.Read())
                            {
                                groupeContenants = ChargerGroupeContenantsDepuisDataReader(dataReader);            
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return groupeContenants;
        }
        
        /// <summary>
        /// A null filter adds no clause, so every group of the domain is returned, ordered by Code.
        /// </summary>
        public static List<GroupeContenants1270> ChargerGroupesContenants(BusinessResult br)
        {
            return ChargerGroupesContenantsAvecFiltre(null, br);
        }

        /// <summary>
        /// Loads groups that match the optional filter, ordered by Code. Extra conditions are built
        /// as text and spliced into the {0} placeholder. The parameters for those conditions are
        /// added later under the same tests.
        /// </summary>
        public static List<GroupeContenants1270> ChargerGroupesContenantsAvecFiltre(GroupeContenantsLookupFilter1270 filtre, BusinessResult br)
        {
            var groupesContenants = new List<GroupeContenants1270>();

            using (Connect cx = new Connect())
            {
                
                // The {0} placeholder sits between the domain condition and ORDER BY. Each
                // appended fragment must therefore start with " AND".
                string req = "SELECT gc.Id, gc.Code, gc.SocieteId, gc.DepotId, gc.TypeContenantId, gc.Observations, SurPlan.EstSurUnPlan " +
							 "FROM Cuverie.GroupeContenants gc " +
							 "INNER JOIN Cuverie.VueGroupeContenantsIdEstSurUnPlan surPlan ON (surPlan.DomaineId = gc.DomaineId) AND (surPlan.Id = gc.Id) " +
							 "WHERE (gc.DomaineId = @DOMAINEID) {0} ORDER BY gc.Code";   
                
                
                StringBuilder reqFiltre = new StringBuilder();
                if (filtre != null)
                {
                    // Three type cases. Aucun adds no type condition. Cuve or Tank adds an
                    // equality on the stored value. Any other type returns the empty list at once,
                    // without querying.
                    if (filtre.TypeContenantId != TypeContenantEnum1270.Aucun)
                    {
                        if (filtre.TypeContenantId == TypeContenantEnum1270.Cuve || filtre.TypeContenantId == TypeContenantEnum1270.Tank)
                        {
                            // The type condition is written into the SQL as a quoted literal of
                            // the enum's data value, not as a parameter.
                            reqFiltre.AppendFormat(@" AND TypeContenantId = '{0}'", EnumHelper.GetDataValue(filtre.TypeContenantId));           
                        }
                        else
                        {
                            return groupesContenants;
                        }
                    }

                    if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                    {
                        // Only the parameter name is written into the text. The matching SocieteId
                        // parameter is added further down under the same EntrepriseId test. If the
                        // two tests disagree, the SQL refers to an undeclared variable and fails
                        // into br.
                        reqFiltre.AppendFormat(@" AND SocieteId = {0}", ParametresSQLParametres1270.GroupeContenants.SocieteId.ParameterName);
                    }

                    if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                    {
                        // Same pairing as the company condition: the DepotId parameter is added
                        // below only when LieuId is set.
                        reqFiltre.AppendFormat(@" AND DepotId = {0}", ParametresSQLParametres1270.GroupeContenants.DepotId.ParameterName);
                    }
                }

                // string.Format turns the StringBuilder into text through ToString. With no
                // filter, or an empty one, the placeholder becomes empty and only the domain
                // condition remains.
                using (SqlCommand cmd = cx.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, req, reqFiltre)))
                {
                    try
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, new Int32?(CVInfos.RenvoyerDomaineId()))); 

                        // These tests must mirror the ones that built reqFiltre above, so that
                        // each referenced parameter is declared exactly once.
                        if (filtre != null)
                        {
                            if (!GuidHelper.IsNullOrEmpty(filtre.EntrepriseId))
                            {
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.SocieteId.ParameterName, filtre.EntrepriseId)); 
                            }

                            if (!GuidHelper.IsNullOrEmpty(filtre.LieuId))
                            {
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.DepotId.ParameterName, filtre.LieuId));   
                            }
                        }
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                GroupeContenants1270 groupe = ChargerGroupeContenantsDepuisDataReader(dataReader);
                                
                                groupesContenants.Add(groupe);  
                            }
                        }
                    }

                    catch (SqlException ex)
                    {
                        // On failure the list keeps the groups read so far, and br holds the
                        // error.
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return groupesContenants;
        }

        /// <summary>
        /// Inserts one group row. Id comes from the caller and is not generated here. EntrepriseId
        /// is stored as SocieteId, LieuId as DepotId, and TypeContenantId as its enum data value.
        /// </summary>
        public static void AjouterGroupeContenants(GroupeContenants1270 groupeContenants, BusinessResult br)
        {
            // The insert commits only if br still reports success after the command. Otherwise the
            // scope is disposed without Complete and the insert is rolled back.
            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                    
                    string req = "INSERT INTO Cuverie.GroupeContenants (Id, DomaineId, TypeContenantId, SocieteId, DepotId, Code, Observations)" +
                        "VALUES(@Id, @DomaineId, @TypeContenantId, @SocieteId, @DepotId, @Code, @Observations)";
                                
                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        try
                        {
                            
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Id.ParameterName, groupeContenants.Id));                                     
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, new Int32?(CVInfos.RenvoyerDomaineId())));                            
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue(groupeContenants.TypeContenantId)));   
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.SocieteId.ParameterName, groupeContenants.EntrepriseId));                                                
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.DepotId.ParameterName, groupeContenants.LieuId));                                                
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Code.ParameterName, groupeContenants.Code));                                        
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Observations.ParameterName, groupeContenants.Observations));                       

                            cx.Open();

                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            // Besides the exception, the handler receives the violations list that
                            // br.EntitiesRef holds for this entity.
                            GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br, br.EntitiesRef[groupeContenants].Violations); 
                        }
                    }
                }

                if(br.IsSuccess)
                {
                    trans.Complete();
                }
            }
        }

        /// <summary>
        /// Updates every column except Id and DomaineId. It returns true only when at least one row
        /// changed. An unknown Id, or an Id from another domain, changes nothing and returns false
        /// without recording anything in br, so the scope still completes.
        /// </summary>
        public static bool ModifierGroupeContenants(GroupeContenants1270 groupeContenants, BusinessResult br)
        {
            bool isSuccess = false;

            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                    string req = "UPDATE Cuverie.GroupeContenants " + 
                        "SET TypeContenantId = @TypeContenantId, SocieteId = @SocieteId, DepotId = @DepotId, Code = @Code, Observations = @Observations " +
                        "WHERE DomaineId=@DOMAINEID AND Id = @Id ";
                 
                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        try
                        {
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Id.ParameterName, groupeContenants.Id));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.TypeContenantId.ParameterName, EnumHelper.GetDataValue(groupeContenants.TypeContenantId)));   
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.SocieteId.ParameterName, groupeContenants.EntrepriseId));                                                
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.DepotId.ParameterName, groupeContenants.LieuId));                                                
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Code.ParameterName, groupeContenants.Code));                                        
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Observations.ParameterName, groupeContenants.Observations));                       

                            cx.Open();
                     
                            // ExecuteNonQuery returns the number of affected rows, so a positive
                            // count means the row existed in this domain.
                            isSuccess = cmd.ExecuteNonQuery() > 0;
                        }
                        catch (SqlException ex)
                        {
                            GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br, br.EntitiesRef[groupeContenants].Violations);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    trans.Complete();
                }    
            }

            return isSuccess;
        }       
        
        /// <summary>
        /// Deletes only the group row. Its movements in GroupeContenantsMvt are removed by
        /// SupprimerGroupeContenantsMvtsParGroupeContenantsId, not here.
        /// </summary>
        public static void SupprimerGroupeContenantsParId(Guid groupeContenantsId, BusinessResult br)
        {
            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                    string req = "DELETE FROM Cuverie.GroupeContenants WHERE DomaineId=@DOMAINEID AND Id = @Id ";
                                
                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        try
                        {
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenants.Id.ParameterName, groupeContenantsId));                        
                            
                            cx.Open();

                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            // AnalyzeDelete receives the open connection together with the schema,
                            // table and row ID of the failed delete.
                            GcSqlExceptionHandler.AnalyzeDelete(typeof(GroupeContenantsDAL1270), ex, cx, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.GroupeContenants, groupeContenantsId, br);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    trans.Complete();
                }
            }
        }

        /// <summary>
        /// Charger la composition du groupe contenants à la date demandée (prend en compte uniquement les types de mouvements = Entrée)
        /// </summary>      
        public static CompositionGroupeContenantsEnDate1270 ChargerCompositionGroupeContenantsEnDate(Guid groupeContenantsId, DateTime date, BusinessResult br)
        {
           // composition stays null if the query fails. A caller can therefore tell a failure
           // (null) from a group that held no container on that date (an empty Composition).
           CompositionGroupeContenantsEnDate1270 composition = null;

            List<Guid> contenantsIds = new List<Guid>();
            
            using (Connect cx = new Connect())
            {
                
                // The filter on GroupeContenantsId runs before ranking, so a container is ranked
                // only among this group's own movements. Example: X enters G on day 1 and leaves
                // on day 4. At day 3 X is listed. At day 4 the exit is included by Dt <= @Dt, so X
                // is not. When an entry and an exit fall on the same day, the one with the later
                // DtHeureSaisie decides.
                string req = "SELECT ContenantId " +
                            "FROM " +
                                "( SELECT ContenantId, TypeMvtESId,RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) As Rang " +
                                  "FROM Cuverie.GroupeContenantsMvt " +
                                  "WHERE DomaineId=@DOMAINEID AND Dt <= @Dt AND GroupeContenantsId = @GroupeContenantsId " +
                                " ) AS Composition " +
                            "WHERE Rang = 1 AND TypeMvtESId = @TypeMvtESId";

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));                                        
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));  
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));         

                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                contenantsIds.Add(dataReader.GetValue<Guid>("ContenantId"));          
                            }
                        }
                            
                        // The composition is built only after the reader has finished without
                        // error. Date and group ID are those of the request, even when no
                        // container matched.
                        composition = new CompositionGroupeContenantsEnDate1270();
                        composition.Date = date;
                        composition.GroupeContenantsId = groupeContenantsId;
                        composition.Composition.AddRange(contenantsIds);
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return composition;
        }

        /// <summary>
        /// Charger les derniers mouvements entrées des groupes contenants pour chacun des contenants enregistrés dans le groupe à la date demandée.
        /// </summary>      
        internal static Dictionary<Guid, GroupeContenantsMvt1270> ChargerDerniersMouvementsEntreesParGroupesContenantsEnDate(DateTime date, BusinessResult br)
        {
            Dictionary<Guid, GroupeContenantsMvt1270> mvts = new Dictionary<Guid, GroupeContenantsMvt1270>();
            
            using (Connect cx = new Connect())
            {
                
                // This is the same ranking as ChargerContenantsIdsAppartenantAUnGroupeEnDate, with
                // no group-type filter. It returns the full movement row so the mapper can build
                // the entity.
                string req = "SELECT Id, GroupeContenantsId, ContenantId, TypeMvtESId, Dt " +
                            "FROM ( SELECT Id, GroupeContenantsId, ContenantId, TypeMvtESId, Dt, RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) As Rang " +
                                    "FROM Cuverie.GroupeContenantsMvt WHERE (DomaineId = @DomaineId) AND (Dt<=@Dt) ) AS mvt " +
                            "WHERE (Rang = 1) AND (TypeMvtESId = @TypeMvtESId);";

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    { 
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, new Int32?(CVInfos.RenvoyerDomaineId())));   
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));  
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));         

                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var mvt = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                                // Dictionary.Add throws if a container ID appears twice. That
                                // exception is not a SqlException, so the catch below does not
                                // handle it.
                                mvts.Add(mvt.ContenantId, mvt);          
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return mvts;
        }

        /// <summary>
        /// Charger les mouvements du groupe contenants par date et groupeContenantId
        /// </summary>      
        public static List<GroupeContenantsMvt1270> ChargerMouvementsGroupeContenantsEnDate(Guid groupeContenantsId, DateTime date, BusinessResult br)
        {    
            var mouvement = new List<GroupeContenantsMvt1270>();
            
            using (Connect cx = new Connect())
            {
                
                // Dt is compared for equality. AjouterGroupeContenantsMvts stores Dt with the time
                // cut to midnight, so a date that carries a time of day matches none of the rows
                // it wrote.
                string req = 
                    "SELECT Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt " + 
                    "FROM Cuverie.GroupeContenantsMvt " + 
                    "WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId " + 
                        " AND Dt = @Dt";

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));                                        
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));  
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var mvt = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                                mouvement.Add(mvt);          
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return mouvement;
        }

        /// <summary>
        /// Vérifier si le contenantId demandé appartient au moins à un groupe contenants.
        /// </summary>      
        public static bool ContenantAppartientAUnGroupe(Guid contenantId, BusinessResult br)
        {
            bool appartientAUnGroupe = false;

            using (Connect cx = new Connect())
            {
                
                string req = @"SELECT TOP 1 Id " +
                            "FROM Cuverie.GroupeContenantsMvt " +
                            "WHERE DomaineId=@DOMAINEID AND ContenantId = @ContenantId ";
                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));                                        
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            // Read returns true only if TOP 1 produced a row. After a SQL failure
                            // the value stays false.
                            appartientAUnGroupe = dataReader.Read();
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return appartientAUnGroupe;
        }

        /// <summary>
        /// Vérifier si le contenantId demandé appartient au moins à un groupe contenants en date. Retourne le groupe contenants si c'est le cas.
        /// </summary>      
        public static bool ContenantAppartientAUnGroupeEnDate(Guid contenantId, DateTime date, out GroupeContenants1270 groupeContenants, BusinessResult br)
        {
            bool appartientAUnGroupe = false;
            groupeContenants = null;
               
            // Guid.Empty marks "no group found". The load below runs only when a real ID was read.
            Guid groupeContenantsIdTrouve = Guid.Empty;  

            using (Connect cx = new Connect())
            {
                
                // The ContenantId filter comes before ranking, so the top row is this container's
                // latest movement across all groups. The outer filter keeps it only if it is an
                // entry.
                string req = "SELECT mvt.GroupeContenantsId " +
                            "FROM (SELECT TypeMvtESId, GroupeContenantsId, RANK() OVER(PARTITION BY ContenantId ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang " +
                                "FROM Cuverie.GroupeContenantsMvt WHERE (DomaineId=@DOMAINEID) AND (Dt <= @Dt) AND (ContenantId = @ContenantId) ) AS mvt " +
                            "WHERE (mvt.Rang = 1) AND (mvt.TypeMvtESId = @TypeMvtESId)";

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));       
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.TypeMvtESId.ParameterName, CuverieCst.TypeMouvementES.ENTREE));         
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            // Only the first rank-1 row is used, even if ties produce several.
                            appartientAUnGroupe = dataReader.Read();

                            if (appartientAUnGroupe)
                            {
                                groupeContenantsIdTrouve = dataReader.GetValue<Guid>("GroupeContenantsId");
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            // Chargement du groupe contenants
            if (appartientAUnGroupe && !GuidHelper.IsNullOrEmpty(groupeContenantsIdTrouve))
            {
                // The nested load writes into its own BusinessResult, which is then merged into
                // br. That load can leave groupeContenants null, for example when the group has no
                // row in the join view, while the method still returns true.
                BusinessResult brGroupeContenants = new BusinessResult();        
                groupeContenants = ChargerGroupeContenantsParId(groupeContenantsIdTrouve, brGroupeContenants);
                br.Merge(brGroupeContenants);                                          
            }

            return appartientAUnGroupe;
        }

        /// <summary>
        /// Charger la liste des dt correspondant aux dates des mouvements des groupes contenants
        /// </summary>      
        public static List<DateTime> DonnerDatesCompositionsParGroupeContenantsId(Guid groupeContenantsId, BusinessResult br)
        {
            var dates = new List<DateTime>();
            
            using (Connect cx = new Connect())
            {
                
                string req =
                    "SELECT Dt AS Dt" +
                    " FROM Cuverie.GroupeContenantsMvt" + 
                    " WHERE DomaineId=@DOMAINEID" +
                    " AND GroupeContenantsId = @GroupeContenantsId " +
                    " GROUP BY Dt ORDER BY Dt";

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));                                        

                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                dates.Add(dataReader.GetValue<DateTime>("Dt"));          
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return dates;
        }

        /// <summary>
        /// Charger le prochain mouvement dans groupe contenants concernant le contenant passé en paramètre
        /// </summary>        
        public static GroupeContenantsMvt1270 DonnerProchainMouvementGroupeContenantsDuContenant(Guid contenantId, DateTime date, BusinessResult br)
        {
            GroupeContenantsMvt1270 groupeContenantsMvt = null;
            
            using (Connect cx = new Connect())
            {
                
                // Dt > @Dt excludes movements on the given date itself. Among several movements on
                // the earliest later date, the one saved last comes first, because DtHeureSaisie
                // is sorted DESC.
                string req =
                    "SELECT TOP 1 Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt "+
                    "FROM Cuverie.GroupeContenantsMvt " + 
                    "WHERE Dt > @Dt "+
                        "AND DomaineId=@DOMAINEID " +
                        "AND ContenantId = @ContenantId " +
                    " ORDER BY Dt ASC, DtHeureSaisie DESC";    

                        
                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();                        
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.ContenantId.ParameterName, contenantId));                                        
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, date));  

                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                groupeContenantsMvt = ChargerGroupeContenantsMvtDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return groupeContenantsMvt;       
        }
        #region Gestion des Mouvements
        /// <summary>
        /// Inserts every movement in the list within one transaction, reusing a single command and
        /// connection. The first failure stops the loop, and the transaction then rolls back the
        /// rows already inserted.
        /// </summary>
        public static void AjouterGroupeContenantsMvts(List<GroupeContenantsMvt1270> groupeContenantsMvts, BusinessResult br)
        {
            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                
                    string req = "INSERT INTO Cuverie.GroupeContenantsMvt (Id, ContenantId, TypeMvtESId, GroupeContenantsId, Dt, DtHeureSaisie, DomaineId) VALUES (@Id, @ContenantId, @TypeMvtESId, @GroupeContenantsId, @Dt, @DTHEURESAISIE, @DomaineId)";
                                
                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        // Open runs before the try, so a SqlException raised while opening reaches
                        // the caller instead of the handler.
                        cx.Open();
                        
                        try
                        {
                            foreach (GroupeContenantsMvt1270 groupeContenantsMvt in groupeContenantsMvts)
                            {
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Id.ParameterName, groupeContenantsMvt.Id));                                    
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.ContenantId.ParameterName, groupeContenantsMvt.ContenantId));                                    
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.TypeMvtESId.ParameterName, EnumHelper.GetDataValue<TypeMouvementESEnum1270>(groupeContenantsMvt.TypeMouvementES)));                                                                    
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsMvt.GroupeContenantsId));                                                                    
                                // Dt.Date keeps only the calendar date.
                                // ChargerMouvementsGroupeContenantsEnDate relies on this when it
                                // compares dates for equality.
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Dt.ParameterName, groupeContenantsMvt.Dt.Date));                
                                // DtHeureSaisie is the local time of saving. The ranking queries
                                // use it to order movements that share the same Dt.
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.DtHeureSaisie.ParameterName, DateTime.Now));                
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, new Int32?(CVInfos.RenvoyerDomaineId())));                

                                cmd.ExecuteNonQuery();
                                // Clearing the parameters lets the next iteration add the same
                                // names again on the reused command.
                                cmd.Parameters.Clear();
                            }
                        }
                        catch (SqlException ex)
                        {
                            // The exception leaves the loop, so the remaining movements are not
                            // inserted. br now records a failure and trans.Complete is skipped.
                            GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br); 
                        }
                    }
                }

                if(br.IsSuccess)
                {
                    trans.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes movements one ID at a time on a shared connection and command, inside one
        /// transaction. An empty list runs no command.
        /// </summary>
        public static void SupprimerGroupeContenantsMvts(IList<Guid> mvtsIds, BusinessResult br)
        {
            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                    string req = "DELETE FROM Cuverie.GroupeContenantsMvt WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        cx.Open();

                        foreach (Guid guid in mvtsIds)
                        {
                            try
                            {
                                // The domain parameter is added again on each pass because Clear
                                // below removes every parameter after each delete.
                                cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.Id.ParameterName, guid));

                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            catch (SqlException ex)
                            {
                                GcSqlExceptionHandler.AnalyzeDelete(typeof(GroupeContenantsDAL1270), ex, cx, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.GroupeContenantsMvt, guid, br);
                                // break stops at the first failing ID and leaves the rest
                                // untouched. Whether the earlier deletes are kept depends on
                                // br.IsSuccess below.
                                break;
                            }
                        } 
                    }
                }

                if (br.IsSuccess)
                {
                    trans.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer les mouvements compositions en fonction du groupeContenantsId
        /// </summary>   
        public static void SupprimerGroupeContenantsMvtsParGroupeContenantsId(Guid groupeContenantsId, BusinessResult br)
        {
            using (TransactionScope trans = TransactionScopeHelper.GetNewTransactionScope())
            {
                using (Connect cx = new Connect())
                {
                    string req = 
                        "DELETE FROM Cuverie.GroupeContenantsMvt " +
                        "WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";
                                
                    using (SqlCommand cmd = cx.CreateSqlCommand(req))
                    {
                        try
                        {
                            cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres1270.GroupeContenantsMvt.GroupeContenantsId.ParameterName, groupeContenantsId));                        
                            
                            cx.Open();

                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            GcSqlExceptionHandler.AnalyzeDelete(typeof(GroupeContenantsDAL1270), ex, cx, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.GroupeContenantsMvt, groupeContenantsId, br);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    trans.Complete();
                }
            }
        }         
        #endregion
        
        #region Utilisé par autre table

        /// <summary>
        /// Vérifier si le groupe contenants est utilisé par un détail de mouvement
        /// </summary>      
        public static bool EstUtiliseParMvtDetail(Guid groupeContenantsId, BusinessResult br)
        {
            bool etreUtilise = true;

            using (Connect cx = new Connect())
            {
                string req = "SELECT TOP 1 Id FROM Cuverie.MvtDetail WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GROUPECONTENANTSID ";

                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.MvtDetail.GroupeContenantsId.ParameterName, groupeContenantsId));                        
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            etreUtilise = dataReader.Read(); 
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return etreUtilise;
        }
        
        /// <summary>
        /// Same check against OpeDetail. The result starts at true and stays true if the query
        /// fails.
        /// </summary>
        public static bool EstUtiliseParOpeDetail(Guid groupeContenantsId, BusinessResult br)
                    {
            bool etreUtilise = true;

            using (Connect cx = new Connect())
            {
                string req = "SELECT TOP 1 Id FROM Cuverie.OpeDetail WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";

                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.GroupeContenantsId.ParameterName, groupeContenantsId));                        
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            etreUtilise = dataReader.Read(); 
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return etreUtilise;
        }
    
        /// <summary>
        /// An arc refers to the group if the group is on either its son side or its father side.
        /// The same ID is therefore bound to both parameters.
        /// </summary>
        public static bool EstUtiliseParArc(Guid groupeContenantsId, BusinessResult br)
        {
            bool etreUtilise = true;

            using (Connect cx = new Connect())
            {
                // The OR covers both ends of an arc; TOP 1 stops at the first match. A failure
                // leaves the answer at true.
                string req = "SELECT TOP 1 FilsId FROM Cuverie.Arc WHERE (DomaineId=@DOMAINEID) AND (GroupeContenuFilsId = @GroupeContenuFilsId OR  GroupeContenuPereId = @GroupeContenuPereId)";

                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuFilsId.ParameterName, groupeContenantsId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTraçabilite.Arc.GroupeContenuPereId.ParameterName, groupeContenantsId));
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            etreUtilise = dataReader.Read(); 
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return etreUtilise;
        }

        /// <summary>
        /// Same check against GroupeMesures; a failure leaves the answer at true.
        /// </summary>
        public static bool EstUtiliseParGroupeMesures(Guid groupeContenantsId, BusinessResult br)
        {
            bool etreUtilise = true;

            using (Connect cx = new Connect())
            {
                string req = "SELECT TOP 1 Id FROM Cuverie.GroupeMesures WHERE DomaineId=@DOMAINEID AND GroupeContenantsId = @GroupeContenantsId ";

                using (SqlCommand cmd = cx.CreateSqlCommand(req))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLAnalyses.GroupeMesures.GroupeContenantsId.ParameterName, groupeContenantsId));
                        
                        cx.Open();

                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            etreUtilise = dataReader.Read(); 
                        }
                    }
                    catch (SqlException ex)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(GroupeContenantsDAL1270), ex, br);
                    }
                }
            }
            
            return etreUtilise;
        }
        #endregion

        #region Chargement depuis Reader

        /// <summary>
        /// Expects the columns selected by both group queries. SocieteId maps to EntrepriseId and
        /// DepotId maps to LieuId. Any other query that uses this mapper must select the same
        /// columns, including EstSurUnPlan from the join view.
        /// </summary>
        internal static GroupeContenants1270 ChargerGroupeContenantsDepuisDataReader(SqlDataReader dataReader)
        {
            GroupeContenants1270 entity = new GroupeContenants1270();
                                                            
            entity.Id = dataReader.GetValue<Guid>("Id");               
            entity.Code = dataReader.GetStringValue("Code");               
            entity.EntrepriseId = dataReader.GetValue<Guid>("SocieteId");
            entity.Observations = dataReader.GetStringValue("Observations"); 
            entity.LieuId = dataReader.GetValue<Guid>("DepotId");
            // TypeContenantId is read as text and converted back into the enum. This is the
            // inverse of the GetDataValue conversion used when writing.
            entity.TypeContenantId = EnumHelper.GetValueOfEnum<TypeContenantEnum1270>(dataReader.GetStringValue("TypeContenantId"));
            entity.EstSurUnPlan = dataReader.GetValue<bool>("EstSurUnPlan");
            
            return entity;
        }

        /// <summary>
        /// Expects Id, GroupeContenantsId, ContenantId, Dt and TypeMvtESId, which all three
        /// movement queries select. DtHeureSaisie is not read, so that value is never set on the
        /// entity here.
        /// </summary>
        internal static GroupeContenantsMvt1270 ChargerGroupeContenantsMvtDepuisDataReader(SqlDataReader dataReader)
        {
            GroupeContenantsMvt1270 entity = new GroupeContenantsMvt1270();
            
            entity.Id = dataReader.GetValue<Guid>("Id");                                  
            entity.GroupeContenantsId = dataReader.GetValue<Guid>("GroupeContenantsId");    
            entity.ContenantId = dataReader.GetValue<Guid>("ContenantId");    
            entity.Dt = dataReader.GetValue<DateTime>("Dt");            
            // The movement type is stored as the enum's data value and converted back with
            // GetValueOfEnum, mirroring the GetDataValue call in AjouterGroupeContenantsMvts.
            entity.TypeMouvementES = EnumHelper.GetValueOfEnum<TypeMouvementESEnum1270>(dataReader.GetStringValue("TypeMvtESId"));    
            
            return entity;
        }

        #endregion
    }
}
