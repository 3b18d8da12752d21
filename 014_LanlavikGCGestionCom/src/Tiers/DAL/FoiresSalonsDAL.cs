/*
 * Reads and inserts fair and trade-show records in the GCGestCom.FoireSalon table, always scoped
 * to the domain returned by GCService.RenvoyerDomaine(). Each method builds a parameterized SQL
 * command inside a GCDataAccessSession that is given the method's result object. The method then
 * checks result.IsSuccess instead of catching exceptions, and calls session.Complete() only when
 * it reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    public static class FoiresSalonsDAL
    {
        /// <summary>
        /// Charge la foire ou le salon
        /// </summary>
        /// <param name="id">Id de la foire ou du salon à charger</param>
        /// <returns>la foire ou le salon</returns>
        public static BusinessResult<FoireSalon> ChargerFoireSalon(Guid id)
        {
            var result = new BusinessResult<FoireSalon>();

            // Value starts as an empty FoireSalon rather than null, so callers always get an
            // object back; Id, Code and Libelle stay unset unless a row is read.
            result.Value = new FoireSalon();

            StringBuilder sqlCommandText = new StringBuilder();
            sqlCommandText.Append("SELECT Code, Libelle ");
            sqlCommandText.Append("FROM GCGestCom.FoireSalon ");
            // Filtering on the domain as well as the id means an id that belongs to another domain
            // behaves exactly like an id that does not exist.
            sqlCommandText.Append("WHERE DomaineId = @DOMAINEID ");
            sqlCommandText.Append("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(FoiresSalonsDAL)))
            {
                using (var cmd = session.CreateSqlCommand(sqlCommandText.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", id);


                    using (var dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; if there is none, Value stays the
                        // empty object and this method itself marks no failure.
                        if (dr.Read())
                        {
                            // Id is copied from the argument rather than read from the row, since
                            // it was not selected.
                            result.Value.Id = id;
                            result.Value.Code = DataReaderHelper.GetStringValue(dr, "Code");
                            result.Value.Libelle = DataReaderHelper.GetStringValue(dr, "Libelle");
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Completion depends on the result's state, so any failure recorded during the
                    // query leaves the session uncompleted when it is disposed.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des foires et salons
        /// </summary>
        /// <returns>la liste des foires et salons</returns>
        public static BusinessResult<IEnumerable<FoireSalon>> ChargerListeFoiresSalons()
        {
            BusinessResult<IEnumerable<FoireSalon>> result = new BusinessResult<IEnumerable<FoireSalon>>();
            // Rows are collected in a separate list, and Value is only set to it at the end.
            var listeResult = new List<FoireSalon>();
            result.Value = new List<FoireSalon>();

            StringBuilder sqlCommandText = new StringBuilder();
            sqlCommandText.Append("SELECT Id, Libelle, Code ");
            sqlCommandText.Append("FROM GCGestCom.FoireSalon ");
            sqlCommandText.Append("WHERE DomaineId = @DOMAINEID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(FoiresSalonsDAL)))
            {
                using (var cmd = session.CreateSqlCommand(sqlCommandText.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            var foireSalon = new FoireSalon();
                            foireSalon.Id = DataReaderHelper.GetGuidValue(dr, "Id");
                            foireSalon.Libelle = DataReaderHelper.GetStringValue(dr, "Libelle");
                            foireSalon.Code = DataReaderHelper.GetStringValue(dr, "Code");
                            listeResult.Add(foireSalon);

                            // The check runs after the row is added, so a failure stops the loop
                            // but keeps the rows read so far, including the current one.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // This runs whether or not the session completed, so a failed load can still return a
            // partial list, for example two of five rows.
            result.Value = listeResult;
            return result;
        }

        /// <summary>
        /// Sauvegarde les foires ou les salons
        /// </summary>
        /// <param name="foireSalon">Foire ou salon à sauvegarder</param>
        /// <returns>résultat de l'opération</returns>
        public static BusinessResult SauvegarderFoireEtSalon(FoireSalon foireSalon)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(FoiresSalonsDAL)))
            {
                // Always an INSERT, and the domain comes from the current service, not from the
                // entity.
                using (DataAccessCommand cmd = session.CreateSqlCommand(" INSERT INTO GCGestCom.FoireSalon (DomaineID, Id , Code, Libelle) " +
                                                                      "VALUES (@DomaineId, @Id, @Code, @Libelle)"))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@Id", foireSalon.Id);
                    cmd.SetParam("@Code", foireSalon.Code);
                    cmd.SetParam("@Libelle", foireSalon.Libelle);
                    // The affected row count is not read; success is judged only by
                    // result.IsSuccess.
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
