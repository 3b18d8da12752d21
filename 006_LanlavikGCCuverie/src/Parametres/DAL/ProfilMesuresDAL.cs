/*
 * Reads and writes measurement profiles in Cuverie.ProfilMesures and their ordered criteria in
 * Cuverie.CritMesureProfilMesures, always restricted to the current domain. Loading reads the
 * profile rows in one session, disposes it, and then fetches each profile's criterion ids with a
 * separate query, so a list of N profiles costs N+1 queries. Saving writes the profile row and
 * then its composition, numbering criteria from 1 in list order. An update replaces the whole
 * composition, and deletion first clears ParamITK references and the composition before removing
 * the profile. Helpers open their own sessions on the same BusinessResult, and later steps are
 * mostly skipped once br.IsSuccess turns false.
 */
#region Inclusions

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.AppLog.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Shared.CuverieCommon;
using Lanlavik.GC.Cuverie.Shared.CuverieShared;
using Lanlavik.GC.Cuverie.Shared.Parametres;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

#endregion Inclusions

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour l'entité ProfilMesures.
    /// </summary>
    public static class ProfilMesuresDAL
    {	        
        #region Méthodes publiques

        /// <summary>
        ///     Charge le profilMesures correspondant à l'id passé en paramètre
        /// </summary>
        /// <param name="profilMesuresId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static ProfilMesures ChargerProfilMesuresParId(Guid profilMesuresId, BusinessResult br)
        {
            // Stays null when no profile with this id exists in the current domain; the criteria
            // query is then skipped.
            ProfilMesures profilMesures = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                string requete = @"SELECT Id
                                        , TypeProfilMesuresId
                                        , Libelle
                                FROM Cuverie.ProfilMesures
                                WHERE DomaineId = @DOMAINEID AND Id = @Id";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Id.ParameterName, profilMesuresId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            profilMesures = CreerProfilMesuresDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // The criteria are read after the profile session has been disposed, through a helper
            // that opens its own session.
            if (br.IsSuccess && profilMesures != null)
            {
                List<Guid> criteresMesuresId = ChargerCriteresMesuresIdsParProfilMesureId(profilMesuresId, br);
                // If loading the criteria fails, the profile is still returned, but without any
                // criterion id.
                if(br.IsSuccess)
                {
                    profilMesures.CriteresMesuresId.AddRange(criteresMesuresId);
                }
            }
            return profilMesures;
        }

        /// <summary>
        ///     Charge la liste des profils de mesures.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static List<ProfilMesures> ChargerProfilsMesures(BusinessResult br)
        {
            // A null filter adds neither a join nor a condition, so every profile of the domain is
            // returned, sorted by label.
            return ChargerProfilsMesuresAvecFiltre(null, br);
        }

        /// <summary>
        /// Charge la liste des profils de mesures avec un filtre
        /// </summary>
        /// <param name="filtre">Filtre</param>
        /// <param name="br">BusinessResult</param>
        /// <returns>La liste des profils de mesures</returns>
        public static List<ProfilMesures> ChargerProfilsMesuresAvecFiltre(ProfilMesuresLookupFilter filtre, BusinessResult br)
        {
            List<ProfilMesures> profilsMesures = new List<ProfilMesures>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                // Placeholder {0} receives an optional JOIN and {1} receives extra AND conditions,
                // both built below; the domain id stays a real parameter.
                string requete = @"SELECT DISTINCT pm.Id
                                        , pm.TypeProfilMesuresId
                                        , pm.Libelle
                                    FROM Cuverie.ProfilMesures AS pm
                                    {0}
                                    WHERE pm.DomaineId = @DOMAINEID {1}
                                    ORDER BY pm.Libelle";

                StringBuilder joinFiltre = new StringBuilder();
                StringBuilder whereFiltre = new StringBuilder();
                if (filtre != null)
                {
                    if (filtre.TypeProfilMesures != null)
                    {
                        // Aucun returns the empty list at once, before any command is created or
                        // executed.
                        if (filtre.TypeProfilMesures == TypeProfilMesuresEnum.Aucun)
                        {
                            // il est impossible de remonter aucun profil pour ce cas, les autres critères sur ce profil étant aucun
                            return profilsMesures;
                        }
                        // The type is expanded into an IN list by SqlHelperCV; if that list is
                        // empty, no type condition is added and profiles of every type pass.
                        string typeprofilMesuresEnClause = SqlHelperCV.EnumererEnClauseIn((TypeProfilMesuresEnum)filtre.TypeProfilMesures);
                        if (!string.IsNullOrEmpty(typeprofilMesuresEnClause))
                        {
                            whereFiltre.AppendFormat(" AND pm.TypeProfilMesuresId IN ({0})", typeprofilMesuresEnClause);    
                        }
                        

                        // Criterion ids are only taken into account inside this branch, so they
                        // are ignored whenever TypeProfilMesures is null.
                        if (!filtre.CriteresMesuresId.IsNullOrEmpty())
                        {
                            // The join yields one row per matching criterion; DISTINCT keeps a profile
                            // linked to two listed criteria to a single row.
                            joinFiltre.Append(" INNER JOIN Cuverie.CritMesureProfilMesures AS cmpm ON pm.DomaineId=cmpm.DomaineId AND pm.Id = cmpm.ProfilMesuresId");
                            // Each id is written with Guid.ToString between quotes, so ids a and b
                            // give "AND cmpm.CritereMesureId IN ('a', 'b')". A profile matches
                            // when it holds any one of the listed criteria, not all of them.
                            whereFiltre.AppendFormat(" AND cmpm.CritereMesureId IN ({0})", "'" + string.Join("', '", filtre.CriteresMesuresId.Select(id => id.ToString()).ToArray()) + "'");
                        }
                    }
                }

                // InvariantCulture only governs the Format call itself; both builders are inserted
                // as they are, empty when no filter applies.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, requete, joinFiltre, whereFiltre)))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            profilsMesures.Add(CreerProfilMesuresDepuisDataReader(dataReader));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Each profile then costs one more session and query to load its criteria.
            if (br.IsSuccess)
            {
                // Chargement indépendant des composants pour pouvoir réutiliser le DataReader
                foreach (ProfilMesures profilMesures in profilsMesures)
                {
                    List<Guid> criteresMesuresId = ChargerCriteresMesuresIdsParProfilMesureId(profilMesures.Id, br);
                    // The loop stops at the first failure: profiles already handled keep their
                    // criteria, and the remaining ones are returned without any.
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                    profilMesures.CriteresMesuresId.AddRange(criteresMesuresId);
                }
            }
            return profilsMesures;
        }

        /// <summary>
        ///     Charge l'id des critères de mesures contenu dans le profil de mesures passé en paramètre
        /// </summary>
        /// <param name="profilMesureId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        internal static List<Guid> ChargerCriteresMesuresIdsParProfilMesureId(Guid profilMesureId, BusinessResult br)
        {
            List<Guid> critereMesuresId = new List<Guid>();

            // Sorting on Ordre returns criteria in the order AjouterCompositionDuProfilMesures
            // numbered them, starting at 1.
            string requete = @"SELECT CritereMesureId
                                FROM Cuverie.CritMesureProfilMesures
                                WHERE DomaineId=@DOMAINEID AND ProfilMesuresId = @ProfilMesuresId
                                ORDER BY Ordre";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // This domain parameter comes from GCService.RenvoyerDomaine through SetParam,
                    // whereas most other queries here pass CVInfos.RenvoyerDomaineId.
                    command.SetParam("@DomaineId", Common.GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.ProfilMesuresId.ParameterName, profilMesureId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            critereMesuresId.Add(DataReaderHelper.GetValue<Guid>(dataReader, "CritereMesureId"));
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Empty when the profile has no criteria, or when the read failed and left an error in
            // br.
            return critereMesuresId;
        }
       
        /// <summary>
        ///     Ajoute le profilMesures passé en paramètre
        /// </summary>
        /// <param name="profilMesures"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static void AjouterProfilMesures(ProfilMesures profilMesures, BusinessResult br)
        {
            // The profile row and its composition are written under this session; the composition
            // helper opens its own session on the same BusinessResult.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                string requete = @"INSERT INTO Cuverie.ProfilMesures(Id, DomaineId, TypeProfilMesuresId, Libelle)VALUES(@Id, @DomaineId, @TypeProfilMesuresId, @Libelle)";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Id.ParameterName, profilMesures.Id));
                    // The enum is stored as its data value through EnumHelper.GetDataValue;
                    // CreerProfilMesuresDepuisDataReader reads it back as a string through
                    // GetValueOfEnum.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.TypeProfilMesuresId.ParameterName, EnumHelper.GetDataValue<TypeProfilMesuresEnum>(profilMesures.TypeProfilMesuresId)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Libelle.ParameterName, profilMesures.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    command.ExecuteNonQuery();
                }

                // The composition is written only if the profile insert left no error; otherwise
                // neither it nor Complete runs.
                if (br.IsSuccess)
                {
                    AjouterCompositionDuProfilMesures(profilMesures, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        ///     Modifie le profilMesures passé en paramètre
        /// </summary>
        /// <param name="profilMesures"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static bool ModifierProfilMesures(ProfilMesures profilMesures, BusinessResult br)
        {
            bool res = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                string requete = @"UPDATE Cuverie.ProfilMesures
                                    SET Libelle = @Libelle
                                        , TypeProfilMesuresId = @TypeProfilMesuresId
                                    WHERE DomaineId=@DOMAINEID AND Id = @Id";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DomaineId", Common.GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Libelle.ParameterName, profilMesures.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.TypeProfilMesuresId.ParameterName, EnumHelper.GetDataValue<TypeProfilMesuresEnum>(profilMesures.TypeProfilMesuresId)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Id.ParameterName, profilMesures.Id));

                    // res is false when no profile with this id exists in the domain; the
                    // composition is then left untouched.
                    res = command.ExecuteNonQuery().CommandResult > 0;
                }

                if (br.IsSuccess && res)
                {
                    // The composition is replaced as a whole: old links are deleted, then the
                    // current list is inserted with fresh Ordre values, so removed or reordered
                    // criteria need no comparison.
                    SupprimerCompositionDuProfilMesures(profilMesures.Id, br);

                    if (br.IsSuccess)
                    {
                        AjouterCompositionDuProfilMesures(profilMesures, br);
                    }
                }

                // Complete also runs when res is false, as long as no error was recorded.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        ///     Supprime le profilMesures passé en paramètre
        /// </summary>
        /// <param name="profilMesuresId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static void SupprimerProfilMesuresParId(Guid profilMesuresId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            { 
                // The ParamITK clean-up fills its own BusinessResult, which is merged into br; the
                // composition delete on the next line runs even if that merge brought an error.
                br.Merge(SupprimerProfilMesuresParIdDansParamITK(profilMesuresId));
                SupprimerCompositionDuProfilMesures(profilMesuresId, br);

                // On any error the method returns before the profile DELETE and without calling
                // Complete on the session.
                if (!br.IsSuccess)
                {
                    return;
                }

                string requete = @"DELETE FROM Cuverie.ProfilMesures WHERE DomaineId=@DOMAINEID AND Id = @Id";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // The DELETE runs inside a GCDataAccessSessionDelete scope, which is given the
                    // session, the command, the schema, the table and the profile id.
                    using (new GCDataAccessSessionDelete(session, command, Common.CommonCst.SchemaBDDGC.Cuverie, Common.CommonCst.TablesGC.Cuverie.ProfilMesures, profilMesuresId))
                    {
                        command.SetParam("@DomaineId", Common.GCService.RenvoyerDomaine());
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Id.ParameterName, profilMesuresId));

                        command.ExecuteNonQuery();
                    }
                }
				
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        ///     Ajoute la composition du profil passé en paramètre
        /// </summary>
        /// <param name="profilMesures"></param>
        /// <param name="br"></param>
        internal static void AjouterCompositionDuProfilMesures(ProfilMesures profilMesures, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                string requete = @"INSERT INTO Cuverie.CritMesureProfilMesures(ProfilMesuresId, CritereMesureId, Ordre, DomaineId)VALUES(@ProfilMesuresId, @CritereMesureId, @Ordre, @DomaineId)";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // Ordre is incremented before each insert, so a list [A, B, C] stores A=1,
                    // B=2, C=3; an empty list inserts no row.
                    int ordre = 0;
                    foreach (Guid critereMesuresId in profilMesures.CriteresMesuresId)
                    {
                        ordre++;
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.ProfilMesuresId.ParameterName, profilMesures.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.CritereMesureId.ParameterName, critereMesuresId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.Ordre.ParameterName, ordre));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        command.ExecuteNonQuery();
                        // The same command is reused for every criterion, so its parameters are
                        // cleared before the next iteration adds the same names again.
                        command.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        ///     Supprime la composition du profil passé en paramètre
        /// </summary>
        /// <param name="profilMesuresId"></param>
        /// <param name="br"></param>
        internal static void SupprimerCompositionDuProfilMesures(Guid profilMesuresId, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {

                // Removes every criterion link of the profile in the domain; the affected-row
                // count is ignored, so a profile without links raises nothing here.
                string requete = @"DELETE FROM Cuverie.CritMesureProfilMesures
                                    WHERE DomaineId = @DOMAINEID AND ProfilMesuresId = @ProfilMesuresId";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    using (new Common.GCDataAccessSessionDelete(session, command, Common.CommonCst.SchemaBDDGC.Cuverie, Common.CommonCst.TablesGC.Cuverie.CritMesureProfilMesures, profilMesuresId))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.CritMesureProfilMesures.ProfilMesuresId.ParameterName, profilMesuresId));

                        command.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        ///     Vérifie que le libelle du profilMesures n'existe pas déjà.
        /// </summary>
        /// <param name="profilMesures"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static bool ExisterLibelleProfilMesures(ProfilMesures profilMesures, BusinessResult br)
        {
            bool res = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                // Looks for another profile of the domain with the same label whose type has the
                // same TypeMesureId as the given profile's type. The condition pm.Id <> @Id leaves
                // out the profile itself, so an edit that keeps its label does not count as a
                // duplicate. Two types that share one TypeMesureId therefore also share label
                // uniqueness.
                string requete = @"SELECT pm.Id
                                    FROM Cuverie.ProfilMesures AS pm
                                    INNER JOIN Cuverie.TypeProfilMesures AS tpm
                                    ON pm.TypeProfilMesuresId = tpm.Id
                                    WHERE TypeMesureId = (SELECT TypeMesureId FROM Cuverie.TypeProfilMesures WHERE Id = @TypeProfilMesuresId)
                                        AND pm.Libelle = @Libelle AND pm.Id <> @Id AND pm.DomaineId = @DomaineId";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TypeProfilMesuresId", EnumHelper.GetDataValue<TypeProfilMesuresEnum>(profilMesures.TypeProfilMesuresId)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Libelle.ParameterName, profilMesures.Libelle));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ProfilMesures.Id.ParameterName, profilMesures.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // True as soon as one conflicting row exists; the row's content is not
                        // read.
                        res = dataReader.Read();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }
		
		#endregion 

        #region Méthodes internes

        /// <summary>
        ///     Fonction de création de l'objet ProfilMesures à partir d'un DataReader
        /// </summary>
        /// <param name="dataReader">DataReader provenant d'un accès en BDD.</param>
        /// <returns></returns>
        internal static ProfilMesures CreerProfilMesuresDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Only the three profile columns are mapped; criterion ids are loaded separately by
            // callers.
            ProfilMesures newProfilMesures = new ProfilMesures
            {
                Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
                Libelle = DataReaderHelper.GetStringValue(dataReader, "Libelle"),
                TypeProfilMesuresId = EnumHelper.GetValueOfEnum<TypeProfilMesuresEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeProfilMesuresId"))
            };

            return newProfilMesures;
        }

        #endregion
        #region Méthodes privées

        /// <summary>
        /// Supprime dans paramITK les données liées au profil passé en paramètre
        /// </summary>
        /// <param name="profilMesuresId">Identifiant du profil à supprimer</param>
        private static BusinessResult SupprimerProfilMesuresParIdDansParamITK(Guid profilMesuresId)
        {
            // A fresh BusinessResult is created and returned, and the caller merges it into its
            // own result.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProfilMesuresDAL)))
            {
                // One batch of three UPDATE statements sets to NULL each of the three ParamITK
                // columns that point to this profile; all three share the two parameters set
                // below.
                StringBuilder sbRmqRequestSql = new StringBuilder();
                sbRmqRequestSql.Append("UPDATE Cuverie.ParamITK ");
                sbRmqRequestSql.Append("SET ProfilAnalytiqueVendangeId = NULL ");
                sbRmqRequestSql.Append("WHERE DomaineId = @DOMAINEID ");
                sbRmqRequestSql.Append("AND ProfilAnalytiqueVendangeId = @PROFILMESURESID; ");

                sbRmqRequestSql.Append("UPDATE Cuverie.ParamITK ");
                sbRmqRequestSql.Append("SET ProfilMaturiteId = NULL ");
                sbRmqRequestSql.Append("WHERE DomaineId = @DOMAINEID ");
                sbRmqRequestSql.Append("AND ProfilMaturiteId = @PROFILMESURESID; ");

                sbRmqRequestSql.Append("UPDATE Cuverie.ParamITK ");
                sbRmqRequestSql.Append("SET ProfilAnalytiqueId = NULL ");
                sbRmqRequestSql.Append("WHERE DomaineId = @DOMAINEID ");
                sbRmqRequestSql.Append("AND ProfilAnalytiqueId = @PROFILMESURESID ");


                using (DataAccessCommand command = session.CreateSqlCommand(sbRmqRequestSql.ToString()))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    command.SetParam("PROFILMESURESID", profilMesuresId);
                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Errors recorded while running the batch travel back to the caller in this result.
            return br;
        }

        #endregion
    }
}
