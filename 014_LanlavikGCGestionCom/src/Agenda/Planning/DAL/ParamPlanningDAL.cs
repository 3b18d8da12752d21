/*
 * Reads and writes the current domain's planning settings in GCGestCom.ParamPlanning and its
 * working days in GCGestCom.ListeJourTravail. Every public method opens a GCDataAccessSession
 * bound to its BusinessResult and runs parameterised SQL scoped by the domain from
 * GCService.RenvoyerDomaine. It completes the session only while that result still reports
 * success. Saving writes the settings row first and then synchronises the working-day list.
 * Loading reads the settings row first and fills its JoursTravail list only when a row was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;


namespace Lanlavik.GC.GestionCom.Agenda.Planning.DAL
{
    public static class ParamPlanningDAL
    {
        #region Constants

        private const string SAUVER_PARAM_PLANNING_SQL =
            @"UPDATE GCGestCom.ParamPlanning 
            SET HeureDebut = @HEUREDEBUT
                , HeureFin = @HEUREFIN
                , PremierJourTravailId = @PREMIERJOURTRAVAILID
                , PorteeAlerteRDV = @PORTEEALERTERDV
                , PorteeAlerteTache = @PORTEEALERTETACHE
                , EstAffichageTachesActif = @ESTAFFICHAGETACHESACTIF
            WHERE DomaineId = @DOMAINEID IF @@ROWCOUNT=0 
            BEGIN 
                INSERT INTO GCGestCom.ParamPlanning 
                    (HeureDebut, HeureFin, PremierJourTravailId, PorteeAlerteRDV, PorteeAlerteTache, EstAffichageTachesActif, DomaineId) 
                VAlUES 
                    (@HEUREDEBUT, @HEUREFIN, @PREMIERJOURTRAVAILID, @PORTEEALERTERDV, @PORTEEALERTETACHE, @ESTAFFICHAGETACHESACTIF, @DOMAINEID)
            END";

        private const string SAUVER_LISTE_JOUR_TRAVAIL =
            @"MERGE INTO GCGestCom.ListeJourTravail AS PPJS USING @listeJoursTravail AS LJT ON LJT.DomainId = PPJS.DomaineId AND LJT.Value = PPJS.JourSemaineId
                WHEN NOT MATCHED BY Target THEN 
                INSERT (DomaineId,JourSemaineId) VALUES (LJT.DomainId, CAST(LJT.Value AS tinyint))
                WHEN NOT MATCHED BY Source AND PPJS.DomaineId = @DOMAINEID THEN DELETE ;";
        #endregion

        ///<summary>Méthode de sauvegarde des params du planning</summary>
        ///<param name="paramPlanning">Param du planning</param>
        ///<returns>Business</returns>
        public static BusinessResult SauverParamPlanning(ParamPlanning paramPlanning)
        {
            BusinessResult brOut = new BusinessResult();

            // brOut is handed to the session, and this method decides only from brOut.IsSuccess
            // whether to go on and whether to complete the session.
            using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(ParamPlanningDAL)))
            {
                //Save
                string commandText = SAUVER_PARAM_PLANNING_SQL;

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    command.SetParam("HEUREDEBUT", paramPlanning.HeureDebut);
                    command.SetParam("HEUREFIN", paramPlanning.HeureFin);
                    // The nullable alert ranges are narrowed to byte? to match the byte columns
                    // that CreerParamPlanningDepuisDataReader reads back. Null stays null, and
                    // values are expected to lie in 0–255.
                    command.SetParam("PORTEEALERTETACHE", (byte?)paramPlanning.PorteeAlerteTaches);
                    command.SetParam("PORTEEALERTERDV", (byte?)paramPlanning.PorteeAlerteRDV);
                    // DayOfWeek is stored as its numeric value, Sunday 0 to Saturday 6, so Monday
                    // is saved as 1.
                    command.SetParam("PREMIERJOURTRAVAILID", (byte)paramPlanning.PremierJourTravail);
                    command.SetParam("ESTAFFICHAGETACHESACTIF", paramPlanning.EstAffichageTachesActif);
                    // Every statement in this class is filtered by this domain, so the settings
                    // belong to one domain.
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                // Working days are synchronised only after the settings row was written without
                // error. Their result is merged into brOut, so a failure there also prevents the
                // completion below.
                if (brOut.IsSuccess)
                {
                    brOut.Merge(SauverListeJoursTravail(paramPlanning.JoursTravail));
                }

                if (brOut.IsSuccess)
                {
                    // Completion happens only when both the upsert and the day synchronisation
                    // succeeded.
                    session.Complete();
                }
            }

            return brOut;
        }

        private static BusinessResult SauverListeJoursTravail(List<DayOfWeek> listeJourTravail)
        {
            BusinessResult brOut = new BusinessResult();

            // A separate session is opened here with this method's own brOut. SauverParamPlanning
            // merges that result into its own.
            using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(ParamPlanningDAL)))
            {
                string commandText = SAUVER_LISTE_JOUR_TRAVAIL;

                using (DataAccessCommand commandSQL = session.CreateSqlCommand(commandText))
                {
                    // The days are converted to their integer values and packed into the
                    // table-valued parameter named listeJoursTravail, which the MERGE reads as its
                    // source.
                    commandSQL.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainInt(listeJourTravail.Select(x => (int)x), "listeJoursTravail"));
                    // @DOMAINEID limits the MERGE's deletions to the current domain.
                    commandSQL.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commandSQL.ExecuteNonQuery();
                }

                if (brOut.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brOut;

        }

        ///<summary>Méthode de récupération des ParamPlanning</summary>
        ///<returns>Business + Param du ParamPlanning</returns>
        public static BusinessResult<ParamPlanning> ChargerParamPlanning()
        {
            BusinessResult<ParamPlanning> brOut = new BusinessResult<ParamPlanning>();
            // Value stays null when the domain has no settings row, so callers can tell a domain
            // with no settings from a loaded result.
            brOut.Value = null;

            string CHARGER_PARAM_PLANNING_SQL = "SELECT HeureDebut, HeureFin, PremierJourTravailId, PorteeAlerteRDV, PorteeAlerteTache, EstAffichageTachesActif FROM GCGestCom.ParamPlanning WHERE DomaineId = @DOMAINEID";
            
            using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(ParamPlanningDAL)))
            {
                string commandText = CHARGER_PARAM_PLANNING_SQL;

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    DataAccessReaderResult dataReader = command.ExecuteReader();

                    if (brOut.IsSuccess)
                    {
                        // Only the first row is read. SauverParamPlanning's upsert writes a single
                        // row per domain.
                        if (dataReader.Read())
                        {
                            brOut.Value = CreerParamPlanningDepuisDataReader(dataReader);
                        }
                    }
                }
                // charger la liste des jours de travail
                if (brOut.Value != null && brOut.IsSuccess)
                {
                    // Days are loaded only into an existing object. They are added in place to
                    // brOut.Value.JoursTravail, and only the status comes back to be merged.
                    brOut.Merge(ChargerListeJourTravail(brOut.Value));
                }

                if (brOut.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brOut;
        }

        public static BusinessResult ModifierVisibiliteTachesAgenda(bool estAffichageTachesActif)
        {
            BusinessResult brOut = new BusinessResult();

            // Only an existing row is changed. Unlike SauverParamPlanning, there is no insert, so
            // for a domain without a settings row this statement affects nothing.
            string MODIFIER_VISIBILITE_TACHES_AGENDA_SQL = "UPDATE GCGestCom.ParamPlanning SET EstAffichageTachesActif = @ESTAFFICHAGETACHESACTIF WHERE DomaineId = @DOMAINEID ";

            using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(ParamPlanningDAL)))
            {
                string commandText = MODIFIER_VISIBILITE_TACHES_AGENDA_SQL;

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ESTAFFICHAGETACHESACTIF", estAffichageTachesActif);
                    command.ExecuteNonQuery();
                }

                if (brOut.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brOut;
        }

        ///<summary>Méthode de récupération de la liste des jours de travail</summary>
        ///<param name="paramPlanning">Param du paramPlanning</param>
        ///<returns>Business</returns>
        private static BusinessResult ChargerListeJourTravail(ParamPlanning paramPlanning)
        {
            BusinessResult brOut = new BusinessResult();

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT JourSemaineId ");
            sbSQL.AppendLine("FROM GCGestCom.ListeJourTravail ");
            sbSQL.AppendLine("WHERE DomaineID = @DOMAINEID");

            using (GCDataAccessSession session = new GCDataAccessSession(brOut, typeof(ParamPlanningDAL)))
            {
                string commandText = sbSQL.ToString();

                using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    DataAccessReaderResult dataReader = command.ExecuteReader();

                    if (brOut.IsSuccess)
                    {
                        while (dataReader.Read())
                        {
                            // Each JourSemaineId byte is cast back to DayOfWeek and appended to
                            // the list already on paramPlanning, so that list must not be null.
                            // Stored values 1 and 5, for example, add Monday and Friday.
                            paramPlanning.JoursTravail.Add((DayOfWeek)dataReader.GetValue<byte>("JourSemaineId"));
                        }
                    }
                }

                if (brOut.IsSuccess)
                {
                    session.Complete();
                }
            }

            return brOut;
        }

        private static ParamPlanning CreerParamPlanningDepuisDataReader(DataAccessReaderResult reader)
        {
            // Maps one reader row. The nullable byte alert ranges become int?, with null kept, and
            // the column PorteeAlerteTache feeds the property PorteeAlerteTaches. JoursTravail is
            // not read here; ChargerListeJourTravail fills it afterwards.
            ParamPlanning obj = new ParamPlanning
            {
                HeureDebut = reader.GetValue<TimeSpan>("HeureDebut"),
                HeureFin = reader.GetValue<TimeSpan>("HeureFin"),
                PorteeAlerteRDV = (int?)reader.GetNullableValue<byte>("PorteeAlerteRDV"),
                PorteeAlerteTaches = (int?)reader.GetNullableValue<byte>("PorteeAlerteTache"),
                PremierJourTravail = (DayOfWeek)reader.GetValue<byte>("PremierJourTravailId"),
                EstAffichageTachesActif = reader.GetValue<bool>("EstAffichageTachesActif")
            };

            return obj;
        }
    }
}
