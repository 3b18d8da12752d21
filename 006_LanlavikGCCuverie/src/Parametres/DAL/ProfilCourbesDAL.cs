/*
 * Reads and writes curve profiles in Cuverie.ProfilCourbes and their ordered analytic curves in
 * Cuverie.CourbeAnalytique for the current domain. The methods share one BusinessResult passed in
 * by the caller. Each opens a GCDataAccessSession on it and completes that session only while the
 * result is still successful. Saving nests calls: adding a profile then inserts its curves, and
 * modifying one deletes all its curves and re-inserts the current set, each step in its own
 * session inside the outer one. The enum TypeProfilMesuresId is written through
 * EnumHelper.GetDataValue and read back through EnumHelper.GetValueOfEnum, and the alias
 * ParametreSqlCommun names the same ParametresSQLParametres class that some calls use directly.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Data;
using GCCst = Lanlavik.GC.Common.CommonCst;
using ParametreSqlCouvert = Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using ParametreSqlCommun = Lanlavik.GC.Cuverie.Parametres.DAL.ParametresSQLParametres;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    ///  Data access layer pour la classe ProfilCourbes
    /// </summary>
    public static class ProfilCourbesDAL
    {
        /// <summary>
        /// Loads every profile of the domain ordered by label, then fills each profile's curves
        /// with one extra query per profile. Errors are recorded in br rather than returned, and
        /// the list is returned in every case. Callers must therefore check br.IsSuccess before
        /// treating the list as complete.
        /// </summary>
        public static List<ProfilCourbes> ChargerProfilsCourbes(BusinessResult br)
        {
            List<ProfilCourbes> listeProfilCourbes = new List<ProfilCourbes>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                string PROFILCOURBESListeRequete =
                     "SELECT pc.Id, pc.TypeProfilMesuresId, pc.Libelle " +
                     "FROM Cuverie.ProfilCourbes AS pc " +
                     "WHERE pc.DomaineId = @DOMAINEID " +    // Domaine Id
                     "ORDER BY pc.Libelle";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(PROFILCOURBESListeRequete))
                {
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCouvert.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeProfilCourbes.Add(CreerProfilCourbesDepuisDataReader(reader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }

            }

            //charger les courbes analytiques des profils si tout s'est bien passé pour la liste des profils courbes

            if (br.IsSuccess)
            {
                // The curve queries run after the profile session has been disposed. The loop
                // stops at the first failed curve load. With three profiles where the second load
                // fails, the first keeps its curves, the second and third get none, and br reports
                // the failure.
                foreach (ProfilCourbes profilCourbes in listeProfilCourbes)
                {
                    List<CourbeAnalytique> courbesAnalytiques =
                        ChargerCourbesAnalytiquesParProfilCourbesId(profilCourbes.Id, br);

                    if (!br.IsSuccess)
                    {
                        break;
                    }

                    profilCourbes.CourbesAnalytiques.AddRange(courbesAnalytiques);
                }


            }
            return listeProfilCourbes;
        }

        /// <summary>
        /// Returns the curves of one profile in the current domain sorted by Ordre, or an empty
        /// list when the profile has none.
        /// </summary>
        internal static List<CourbeAnalytique> ChargerCourbesAnalytiquesParProfilCourbesId(Guid profilCourbesId, BusinessResult br)
        {
            List<CourbeAnalytique> listeCourbeAnalytique = new List<CourbeAnalytique>();

            string COURBEANALYTIQUEListeRequete =
                 "SELECT Couleur, CritereMesureId, Ordre, ValeurMax, ValeurMin "
               + "FROM Cuverie.CourbeAnalytique "
               + "WHERE DomaineId = @DOMAINEID AND ProfilCourbesId = @ProfilCourbesId ORDER BY Ordre";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(COURBEANALYTIQUEListeRequete))
                {
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.ProfilCourbesId.ParameterName, profilCourbesId)
                        );

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCouvert.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (var reader = dataAccessCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeCourbeAnalytique.Add(CreerCourbeAnalytiqueDepuisDataReader(reader));
                        }
                    }

                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return listeCourbeAnalytique;
        }

        #region Sauver ProfilCourbes

        /// <summary>
        /// Inserts the profile row and then its curves. The outer session is completed only if both
        /// steps left br successful. The caller must set profilCourbes.Id beforehand, because it is
        /// written as given and is also the key the curves are attached to.
        /// </summary>
        public static void AjouterProfilCourbes(ProfilCourbes profilCourbes, BusinessResult br)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                string PROFILCOURBESINSERTRequete =
                    " INSERT INTO Cuverie.ProfilCourbes "
                    + " (Id, DomaineId, TypeProfilMesuresId, Libelle) "
                    + "VALUES"
                    + "(@Id, @DomaineId, @TypeProfilMesuresId, @Libelle)";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(PROFILCOURBESINSERTRequete))
                {
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Id.ParameterName, profilCourbes.Id));

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.TypeProfilMesuresId.ParameterName, EnumHelper.GetDataValue(profilCourbes.TypeProfilMesuresId)));

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Libelle.ParameterName, profilCourbes.Libelle));



                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCouvert.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    dataAccessCommand.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    // Curves are inserted only if the profile insert succeeded. The call opens its
                    // own session while the outer one is still open.
                    AjouterCourbesAnalytiquesDuProfilCourbes(profilCourbes, br);
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter les courbes analytiques du profil courbes donné
        /// </summary>
        internal static void AjouterCourbesAnalytiquesDuProfilCourbes(ProfilCourbes profilCourbes, BusinessResult br)
        {
            // Inserts every curve of the profile using one command. For each curve, all seven
            // parameters are added, the command runs, and the collection is cleared. An empty
            // curve list runs no insert, and the session is still completed when br is successful.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                string COURBEANALYTIQUEINSERTRequete =
                    " INSERT INTO Cuverie.CourbeAnalytique"
                    + " ( ProfilCourbesId,"
                    + "  CritereMesureId,"
                    + "  DomaineId,"
                    + "  ValeurMin,"
                    + "  ValeurMax,"
                    + "  Couleur,"
                    + "  Ordre ) "
                    + " VALUES "
                    + " ( @ProfilCourbesId,"
                    + "  @CritereMesureId,"
                    + "  @DomaineId,"
                    + "  @ValeurMin,"
                    + "  @ValeurMax,"
                    + "  @Couleur,"
                    + "  @Ordre"
                    + " ) ";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(COURBEANALYTIQUEINSERTRequete))
                {

                    foreach (var courbeAnalytique in profilCourbes.CourbesAnalytiques)
                    {
                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.Ordre.ParameterName, courbeAnalytique.Ordre));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.ProfilCourbesId.ParameterName, profilCourbes.Id));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.CritereMesureId.ParameterName, courbeAnalytique.CritereMesureId));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.Couleur.ParameterName, courbeAnalytique.Couleur));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.ValeurMin.ParameterName, courbeAnalytique.ValeurMin));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametresSQLParametres.CourbeAnalytique.ValeurMax.ParameterName, courbeAnalytique.ValeurMax));

                        dataAccessCommand.Parameters.Add(
                            SqlParameterHelper.GetParameter(ParametreSqlCouvert.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        dataAccessCommand.ExecuteNonQuery();

                        // Clearing here is what lets the next iteration add the same parameter
                        // names again; without it the second curve would find duplicates already
                        // in the collection.
                        dataAccessCommand.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        #endregion //Sauver ProfilCourbes

        /// <summary>
        /// Updates the type and label of a profile in the current domain. The method returns true
        /// only when the UPDATE affected at least one row. In that case the stored curves are
        /// replaced by the current CourbesAnalytiques; when no row matches the id, the curves are
        /// left untouched and false is returned.
        /// </summary>
        public static bool ModifierProfilCourbes(ProfilCourbes profilCourbes, BusinessResult br)
        {
            bool modif = false;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                string PROFILCOURBESUPDATERequete =
                    " UPDATE Cuverie.ProfilCourbes "
                    + " SET TypeProfilMesuresId = @TypeProfilMesuresId, "
                    + " Libelle = @Libelle "
                    + " WHERE DomaineId=@DOMAINEID AND Id = @Id ";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(PROFILCOURBESUPDATERequete))
                {
                    // The domain value for this command comes from GCService.RenvoyerDomaine,
                    // passed through SetParam, while the other parameters use SqlParameterHelper.
                    dataAccessCommand.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.TypeProfilMesuresId.ParameterName, EnumHelper.GetDataValue(profilCourbes.TypeProfilMesuresId)));

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Libelle.ParameterName, profilCourbes.Libelle));
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Id.ParameterName, profilCourbes.Id));

                    modif = (dataAccessCommand.ExecuteNonQuery().CommandResult > 0);

                }
                // The non-short-circuit & evaluates both operands, but with two bools the outcome
                // is the same as &&.
                if (br.IsSuccess & modif)
                {
                    // The old curves are deleted before the current ones are inserted, and the
                    // insert runs only if the delete succeeded, so the profile ends up holding
                    // exactly the curve list of the object passed in.
                    SupprimerCourbesAnalytiquesDuProfilCourbes(profilCourbes.Id, br);

                    if (br.IsSuccess)
                    {
                        AjouterCourbesAnalytiquesDuProfilCourbes(profilCourbes, br);
                    }
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return modif;
        }

        /// <summary>
        /// Supprime les courbes analytiques du profil courbe donné
        /// </summary>
        private static void SupprimerCourbesAnalytiquesDuProfilCourbes(Guid profilCourbesId, BusinessResult br)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                string PROFILCOURBESOSUP_COURBESAG =
                    " DELETE FROM Cuverie.CourbeAnalytique "
                    + " WHERE DomaineId=@DOMAINEID AND ProfilCourbesId = @ProfilCourbesId ";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(PROFILCOURBESOSUP_COURBESAG))
                {
                    dataAccessCommand.SetParam("@DomaineId", GCService.RenvoyerDomaine());

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.CourbeAnalytique.ProfilCourbesId.ParameterName, profilCourbesId));

                    dataAccessCommand.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Maps one CourbeAnalytique row. ValeurMin and ValeurMax are read as non-nullable doubles,
        /// and Couleur is kept as the stored string.
        /// </summary>
        internal static CourbeAnalytique CreerCourbeAnalytiqueDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new CourbeAnalytique()
            {
                Couleur = dataReader.GetStringValue("Couleur"),
                CritereMesureId = dataReader.GetValue<Guid>("CritereMesureId"),
                Ordre = dataReader.GetValue<int>("Ordre"),
                ValeurMin = dataReader.GetValue<double>("ValeurMin"),
                ValeurMax = dataReader.GetValue<double>("ValeurMax")
            };
        }

        /// <summary>
        /// Builds a profile without its curves, which ChargerProfilsCourbes adds afterwards. The
        /// stored type id is read as a string and converted to TypeProfilMesuresEnum.
        /// </summary>
        internal static ProfilCourbes CreerProfilCourbesDepuisDataReader(DataAccessReaderResult dataReader)
        {
            return new ProfilCourbes()
            {
                Id = dataReader.GetGuidValue("Id"),
                Libelle = dataReader.GetStringValue("Libelle"),

                TypeProfilMesuresId = EnumHelper.GetValueOfEnum<TypeProfilMesuresEnum>(
                dataReader.GetStringValue("TypeProfilMesuresId"))

            };
        }

        internal static bool ExisterLibelleProfilCourbes(ProfilCourbes profilCourbes, BusinessResult br)
        {
            bool existe = false;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ProfilCourbesDAL)))
            {
                // If the subquery finds no TypeProfilMesures row for @TypeProfilMesuresId, it
                // yields NULL, the equality is never true, and the method returns false.
                string requete = " SELECT pc.Id "
                    + " FROM Cuverie.ProfilCourbes AS pc "
                    + " INNER JOIN Cuverie.TypeProfilMesures AS tpm ON pc.TypeProfilMesuresId=tpm.Id "
                    + " WHERE tpm.TypeMesureId = "
                    + " ( "
                    + " SELECT TypeMesureId "
                    + " FROM Cuverie.TypeProfilMesures "
                    + " WHERE Id = @TypeProfilMesuresId "
                    + " ) "
                    + " AND pc.Libelle = @Libelle "
                    + " AND pc.Id <> @Id "
                    + " AND pc.DomaineId = @DomaineId";

                using (var dataAccessCommand = dataAccessSession.CreateSqlCommand(requete))
                {
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter("@TypeProfilMesuresId", EnumHelper.GetDataValue(profilCourbes.TypeProfilMesuresId)));
                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Libelle.ParameterName, profilCourbes.Libelle));

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCommun.ProfilCourbes.Id.ParameterName, profilCourbes.Id));

                    dataAccessCommand.Parameters.Add(
                        SqlParameterHelper.GetParameter(ParametreSqlCouvert.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // Reading a single row is enough, because the method only needs to know
                    // whether at least one matching profile exists.
                    using (var reader = dataAccessCommand.ExecuteReader())
                    { existe = reader.Read(); }

                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return existe;
        }

    }
}
