/*
 * Reads and updates the general settings row of the current domain in Cuverie.ParamGeneral. Both
 * methods open a GCDataAccessSession bound to the caller's BusinessResult and filter by the domain
 * id from CVInfos.RenvoyerDomaineId. They complete the session only if that result still reports
 * success. The default window is stored as an integer code and converted to and from
 * FenetreParDefautCuverieEnum by two switches that must stay in step: 0 is Bilan, 1 is
 * Statistiques and 2 is BilanParCuve.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres.DAL;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using Lanlavik.GC.Common.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Couche d'accès à la DataBase des paramètres généraux.
    /// </summary>
    public static class ParamGeneralDAL
    {
        /// <summary>
        /// Charge les paramètres généraux.
        /// </summary>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Paramètres généraux</returns>
        public static ParamGeneral ChargerParamGeneral(BusinessResult br)
        {
            Requires.NotNull(br, "br");
            
            // Stays null when the domain has no row, so callers must handle a null return as well
            // as a failed br.
            ParamGeneral paramGeneral = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamGeneralDAL)))
            {
                string requete = "SELECT PourcentageSignificatif, UtiliserHeureCourante, FenetreParDefaut, NiveauTracabilite"
                    + " FROM Cuverie.ParamGeneral WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        // Only the first row is read, and the DomaineId filter is what limits the
                        // query to the current domain.
                        if (result.Read())
                        {
                            paramGeneral = new ParamGeneral();
                            paramGeneral.PourcentageSignificatif = DataReaderHelper.GetValue<decimal>(result, "PourcentageSignificatif");
                            paramGeneral.UtiliserHeureCourante = DataReaderHelper.GetValue<bool>(result, "UtiliserHeureCourante");
                            paramGeneral.NiveauTracabilite = DataReaderHelper.GetValue<int>(result, "NiveauTracabilite");
                            // Read with 0 as the fallback argument, which the switch below maps to
                            // Bilan.
                            int fpd = DataReaderHelper.GetValue<int>(result, "FenetreParDefaut", 0);
                            // Example: a stored 2 gives BilanParCuve and a stored 1 gives
                            // Statistiques, while an unknown code such as 7 falls to the default
                            // and gives Bilan, so an out-of-range value never reaches the enum.
                            switch (fpd)
                            {
                                case 0:
                                    paramGeneral.Fenetre = FenetreParDefautCuverieEnum.Bilan;
                                    break;
                                case 1:
                                    paramGeneral.Fenetre = FenetreParDefautCuverieEnum.Statistiques;
                                    break;
                                case 2:
                                    paramGeneral.Fenetre = FenetreParDefautCuverieEnum.BilanParCuve;
                                    break;
                                default:
                                    paramGeneral.Fenetre = FenetreParDefautCuverieEnum.Bilan;
                                    break;
                            }
                          
                        }
                    }
                }
                // The session is completed only on success, so an error recorded in br during the
                // query leaves it uncompleted when disposed; whatever object was built is still
                // returned.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return paramGeneral;
        }

        /// <summary>
        /// Modifie les paramètres généraux.
        /// </summary>
        /// <param name="paramGeneral">Paramètres généraux</param>
        /// <param name="br">Erreur fonctionnelle</param>
        /// <returns>Retour vrai, sil modification est correcte</returns>
        public static bool ModifierParamGeneral(ParamGeneral paramGeneral, BusinessResult br)
        {
            Requires.NotNull(br, "br");
            Requires.NotNull(paramGeneral, "paramGeneral");
            
            // Stays false unless the command reports an affected row, since an UPDATE never
            // creates the domain's row.
            bool resultat = false;
           
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(ParamGeneralDAL)))
            {
                string requete = "UPDATE Cuverie.ParamGeneral"
                    + " SET PourcentageSignificatif = @POURCENTAGESIGNIFICATIF, UtiliserHeureCourante = @UTILISERHEURECOURANTE,"
                        + " FenetreParDefaut = @FENETREPARDEFAUT, NiveauTracabilite = @NIVEAUTRACABILITE"
                    + " WHERE (DomaineId = @DOMAINEID)";

                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamGeneral.PourcentageSignificatif.ParameterName, paramGeneral.PourcentageSignificatif));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamGeneral.UtiliserHeureCourante.ParameterName, paramGeneral.UtiliserHeureCourante));
                    int fpd = 0;
                    // Inverse of the mapping in ChargerParamGeneral. Any enum value outside the
                    // three known ones is stored as 0, which reads back as Bilan, so Statistiques
                    // round-trips through 1 but an unknown value comes back as Bilan.
                    switch (paramGeneral.Fenetre)
                    {
                        case FenetreParDefautCuverieEnum.Bilan:
                            fpd = 0;
                            break;
                        case FenetreParDefautCuverieEnum.Statistiques:
                            fpd = 1;
                            break;
                        case FenetreParDefautCuverieEnum.BilanParCuve:
                            fpd = 2;
                            break;
                        default:
                            fpd = 0;
                            break;

                    }
                    command.Parameters.Add(SqlParameterHelper.GetParameter("FENETREPARDEFAUT", fpd));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("NIVEAUTRACABILITE", paramGeneral.NiveauTracabilite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    // True when at least one row was updated; zero matched rows gives false even
                    // if br still reports success.
                    resultat = command.ExecuteNonQuery().CommandResult > 0;
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return resultat;
        }
    }
}
