/*
 * Reads and writes the ERP synchronisation settings row of the current domain in
 * Cuverie.ParamSynchro. Both methods open a GCDataAccessSession bound to their BusinessResult, run
 * one command scoped by the domain id from CVInfos, and call Complete on the session only while
 * that result still reports success. Loading turns the row's flag columns into a ParamSynchro.
 * Saving writes the flags back to the row matched by both domain id and Id, so the object passed
 * in should carry the Id returned by a load.
 */
using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    /// <summary>
    /// Couche d'accès aux données des paramètres de synchronisation ERP
    /// </summary>
    public static class ParamSynchroERPDAL
    {
        /// <summary>
        /// Charger les paramètres de synchronisation ERP
        /// </summary>
        public static BusinessResult<ParamSynchro> ChargerParamSynchro()
        {
            var businessResult = new BusinessResult<ParamSynchro>();
            // Stays null when no row exists for the current domain, so callers must handle a null
            // Value and not assume default flags.
            ParamSynchro paramSynchro = null;
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamSynchroERPDAL)))
            {
                // The query filters on domain only, so the table is expected to hold one row per
                // domain; if several match, only the first one the reader returns is mapped.
                var sqlCmd = @"SELECT Id, DegustationASynchroniser, DocumentAchatASynchroniser, DocumentVenteASynchroniser, InventaireASynchroniser, 
                                      PerteASynchroniser, TransfertDepotASynchroniser, TravailFaconASynchroniser, CoupageASynchroniser, VoirNotification
                                 FROM Cuverie.ParamSynchro " +
                              " WHERE DomaineID = @DOMAINEID";
                // The command comes from the session, so it runs inside the session opened above
                // and shares its completion.
                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    // Ajouter les parametres au SqlCommand
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // The using covers the whole if block, so the reader stays open while every
                    // column is read and is closed before the session is completed.
                    using (var dataReader = cmd.ExecuteReader())
                        if (dataReader.Read())
                        {
                            paramSynchro = new ParamSynchro();
                            // Columns are read by name, so the column list in the SELECT and these
                            // names must be changed together.
                            paramSynchro.Id = dataReader.GetValue<Guid>("Id");
                            paramSynchro.DegustationASynchroniser = dataReader.GetValue<bool>("DegustationASynchroniser");
                            paramSynchro.DocumentAchatASynchroniser = dataReader.GetValue<bool>("DocumentAchatASynchroniser");
                            paramSynchro.DocumentVenteASynchroniser = dataReader.GetValue<bool>("DocumentVenteASynchroniser");
                            paramSynchro.InventaireASynchroniser = dataReader.GetValue<bool>("InventaireASynchroniser");
                            paramSynchro.PerteASynchroniser = dataReader.GetValue<bool>("PerteASynchroniser");
                            paramSynchro.TransfertDepotASynchroniser = dataReader.GetValue<bool>("TransfertDepotASynchroniser");
                            paramSynchro.TravailFaconASynchroniser = dataReader.GetValue<bool>("TravailFaconASynchroniser");
                            paramSynchro.CoupageASynchroniser = dataReader.GetValue<bool>("CoupageASynchroniser");
                            // The column is VoirNotification while the property is
                            // VoirNotifications; any rename has to update the SQL, this mapping
                            // and the save parameter.
                            paramSynchro.VoirNotifications = dataReader.GetValue<bool>("VoirNotification");
                        }
                }

                // Complete is called only while businessResult still reports success; otherwise
                // the session is disposed without it.
                if (businessResult.IsSuccess)
                    session.Complete();
            }

            // Value is set after the session is disposed, so it is filled whether or not Complete
            // was called, and is null when no row was read.
            businessResult.Value = paramSynchro;

            return businessResult;
        }


        /// <summary>
        /// Sauver les paramètres de synchronisation ERP
        /// </summary>
        public static BusinessResult SauverParamSynchro(ParamSynchro paramSynchro)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(ParamSynchroERPDAL)))
            {
                // Both DomaineId and Id must match, so an object whose Id belongs to another
                // domain, or is an empty Guid, updates zero rows.
                var sqlCmd = @"UPDATE Cuverie.ParamSynchro
                                  SET " + 
                               "DegustationASynchroniser = @DegustationASynchroniser,  " +
                               "DocumentAchatASynchroniser = @DocumentAchatASynchroniser, " + 
                               "DocumentVenteASynchroniser = @DocumentVenteASynchroniser, " + 
                               "InventaireASynchroniser = @InventaireASynchroniser, " +
                               "PerteASynchroniser = @PerteASynchroniser, " + 
                               "TransfertDepotASynchroniser = @TransfertDepotASynchroniser, " +
                               "TravailFaconASynchroniser = @TravailFaconASynchroniser, " + 
                               "CoupageASynchroniser = @CoupageASynchroniser, " + 
                               "VoirNotification = @VoirNotification " +
                                " WHERE DomaineId = @DomaineId " +
                                  " AND Id = @Id";
                using (var cmd = session.CreateSqlCommand(sqlCmd))
                {
                    // Ajouter les parametres au SqlCommand
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // paramSynchro is dereferenced from here on, so a null argument throws inside
                    // the session before any command runs.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.Id.ParameterName, paramSynchro.Id));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.DegustationASynchroniser.ParameterName, paramSynchro.DegustationASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.DocumentAchatASynchroniser.ParameterName, paramSynchro.DocumentAchatASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.DocumentVenteASynchroniser.ParameterName, paramSynchro.DocumentVenteASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.InventaireASynchroniser.ParameterName, paramSynchro.InventaireASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.PerteASynchroniser.ParameterName, paramSynchro.PerteASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.TransfertDepotASynchroniser.ParameterName, paramSynchro.TransfertDepotASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.TravailFaconASynchroniser.ParameterName, paramSynchro.TravailFaconASynchroniser));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.CoupageASynchroniser.ParameterName, paramSynchro.CoupageASynchroniser));
                    // The VoirNotifications property is written to the VoirNotification column,
                    // mirroring the read mapping in ChargerParamSynchro.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamSynchro.VoirNotification.ParameterName, paramSynchro.VoirNotifications));
                    // The affected row count is discarded, so a save that matches no row still
                    // returns a successful result.
                    cmd.ExecuteNonQuery();
                }

                // As in ChargerParamSynchro, Complete is called only when businessResult still
                // reports success.
                if (businessResult.IsSuccess)
                    session.Complete();
            }

            return businessResult;
        }


    }
}
