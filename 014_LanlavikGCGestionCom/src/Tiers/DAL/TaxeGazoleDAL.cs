/*
 * Reads, writes and deletes diesel-tax rates (a date and a rate per carrier) in the
 * GCGestCom.TaxeGazole table, scoping every query to the domain returned by
 * GCService.RenvoyerDomaine. Each method that touches the database opens its own
 * GCDataAccessSession bound to a BusinessResult and calls Complete only while that result reports
 * success. Loading goes through the list overload, which joins a table-valued parameter of carrier
 * ids and maps each row with RenseignerTaxeGazole. Saving first deletes the year of each
 * January-dated item, then inserts every item whose rate is not zero.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Data;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.GC.GestionCom.Tiers.ExternalContract;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe de gestion des acces en bdd de la taxe gazole
    /// </summary>
    public static class TaxeGazoleDAL
    {

        /// <summary>
        /// Wraps the single carrier id in a one-element list so that the list overload's
        /// table-parameter join is reused.
        /// </summary>
        public static List<TaxeGazole> ChargerListeTaxeGazole(Guid transporteurId, DateTime? anneeCourante, out BusinessResult br)
        {
            return ChargerListeTaxeGazole(new List<Guid>() { transporteurId }, anneeCourante, out br);
        }

        public static List<TaxeGazole> ChargerListeTaxeGazole(List<Guid> listeTransporteurId, DateTime? anneeCourante, out BusinessResult br)
        {
            // With an empty id list, no session is opened and an empty list is returned; otherwise
            // the list holds one TaxeGazole per matching row, in reader order.
            List<TaxeGazole> listeResultat = new List<TaxeGazole>();

            br = new BusinessResult();

            if (listeTransporteurId.Count > 0)
            {
                using (var session = new GCDataAccessSession(br, typeof(TaxeGazoleDAL)))
                {
                    // The join against @TaxeGazoleTemp, matched on both domain and carrier id, is
                    // what limits the rows to the requested carriers.
                    string sql = "SELECT TG.Id, TG.TransporteurId, TG.Date , TG.Taux FROM GCGestCom.TaxeGazole TG INNER JOIN @TaxeGazoleTemp TGT ON TGT.[DomainId] = TG.DomaineId AND  TGT.[Value] = TG.TransporteurId ";
                    sql = sql + " WHERE TG.DomaineId = @DOMAINEID ";
                    // With a year given, the window spans three calendar years ending with that
                    // year; with null, every date for those carriers is returned.
                    if (anneeCourante.HasValue)
                    {
                        sql += "and TG.Date >= @DATEDEBUT and TG.Date < @DATEFIN";
                    }

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                        if (anneeCourante.HasValue)
                        {
                            // Example: anneeCourante in 2024 gives DATEDEBUT 2022-01-01 and
                            // DATEFIN 2024-12-31, so rows dated from 2022 through 2024 come back.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTiers.TaxeGazole.DateDebut.ParameterName, new DateTime(anneeCourante.Value.Year - 2, 01, 01)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLTiers.TaxeGazole.DateFin.ParameterName, new DateTime(anneeCourante.Value.Year, 12, 31)));
                        }

                        // The table parameter's name must match the @TaxeGazoleTemp alias used in
                        // the SQL text, or the join has nothing to bind to.
                        DataAccessTableParameterDomainGuid param = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeTransporteurId, "@TaxeGazoleTemp");
                        cmd.SetParam(param);


                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                TaxeGazole item;
                                RenseignerTaxeGazole(reader, out item);
                                listeResultat.Add(item);
                            }
                        }
                    }
                    // The session is completed only when br still reports success after the read.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
           return listeResultat;            
        }

        /// <summary>
        /// Passing null as the year removes the date condition, so all stored rates of the given
        /// carriers are returned.
        /// </summary>
        public static List<TaxeGazole> ChargerListeToutesTaxesGazoles(List<Guid> listeTransporteurId, out BusinessResult br)
        {
            return ChargerListeTaxeGazole(listeTransporteurId, null, out br);
        }

        public static BusinessResult EnregistrerListeTaxeGazole(List<TaxeGazole> listeTaxe)
        {
            // A null list returns a fresh result without opening a session. The delete pass runs
            // before the insert pass so that a re-saved year replaces its old rows instead of
            // adding to them.
            BusinessResult br = new BusinessResult();
            if (listeTaxe != null)
            {
                using (var session = new GCDataAccessSession(br, typeof(TaxeGazoleDAL)))
                {
                    foreach (TaxeGazole item in listeTaxe)
                    {
                        // Only January-dated items trigger a delete, and it covers that item's
                        // whole calendar year for its carrier. For example, an item dated
                        // 2024-01-01 clears the carrier's 2024 rows. Once br holds a failure, no
                        // further deletes run.
                        if (item.DateDebut.Month == 1&&br.IsSuccess)
                        {
                            br.Merge(SupprimerListeTaxeGazolePrivate(item.TransporteurId, item.DateDebut));
                        }
                    }

                    foreach (TaxeGazole item in listeTaxe)
                    {
                        // A rate of exactly 0.0 is not stored, so after the delete pass that
                        // period has no row at all.
                        if (item.Taux != 0.0)
                        {
                            using (DataAccessCommand cmd = session.CreateSqlCommand("INSERT INTO GCGestCom.TaxeGazole ( Id,TransporteurId, DomaineId, Date, Taux)  VALUES (@ID,@TIERSID,@DOMAINEID,@DATE,@TAUX) "))
                            {
                                // A missing Id is replaced by a new Guid written back onto the
                                // caller's item, so the caller sees the id that was inserted.
                                if (GuidHelper.IsNullOrEmpty(item.Id))
                                {
                                    item.Id = Guid.NewGuid();
                                }
                                cmd.SetParam("ID", item.Id);
                                cmd.SetParam("TIERSID", item.TransporteurId);
                                cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                                cmd.SetParam("DATE", item.DateDebut);
                                cmd.SetParam("TAUX", item.Taux);
                                cmd.ExecuteNonQuery();
                            }
                        }

                    }

                    // The insert pass does not check br, so it runs even after a failed delete,
                    // but the session is completed only if br still reports success.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return br;

        }

        private static BusinessResult SupprimerListeTaxeGazolePrivate(Guid transporteurId, DateTime? anneeCourante)
        {
            // An empty carrier id returns a fresh result without touching the database. With a
            // year, the delete is limited to that calendar year; with null, every rate of the
            // carrier in the current domain is removed.
            BusinessResult br = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(transporteurId))
            {
                using (var session = new GCDataAccessSession(br, typeof(TaxeGazoleDAL)))
                {
                    string sql = "DELETE FROM GCGestCom.TaxeGazole WHERE TransporteurId=@TIERSID and DomaineId = @DOMAINEID ";

                    if (anneeCourante.HasValue)
                    {
                        sql += " and Date >= @DATEDEBUT and Date < @DATEFIN";
                    }

                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.GCGestCom,
                                                                                                           CommonCst.TablesGC.GCGestCom.TaxeGazole, transporteurId))
                        {
                            cmd.SetParam("TIERSID", transporteurId);
                            cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                            if (anneeCourante.HasValue)
                            {
                                // Example: a date in 2024 sets DATEDEBUT to 2024-01-01 and DATEFIN
                                // to 2024-12-31, one year only, whereas loading reaches back two
                                // more years.
                                cmd.SetParam("DATEDEBUT",new DateTime(anneeCourante.Value.Year,01, 01));
                                cmd.SetParam("DATEFIN", new DateTime(anneeCourante.Value.Year, 12, 31));
                            }
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return br;
        }

        public static BusinessResult SupprimerListeTaxeGazole(Guid transporteurId, DateTime? anneeCourante)
        {
            return SupprimerListeTaxeGazolePrivate(transporteurId, anneeCourante);
        }

        public static BusinessResult SupprimerTouteTaxeGazole(Guid transporteurId)
        {
            // A null year means the delete has no date condition.
            return SupprimerListeTaxeGazole(transporteurId,null);
        }

        public static BusinessResult<bool> ExisteTaxeGazole()
        {
            // Reports whether the current domain has at least one rate row. Value starts false and
            // turns true only when a first row is read.
            BusinessResult<bool> br = new BusinessResult<bool>();

            br.Value = false;

            using (var session = new GCDataAccessSession(br, typeof(TaxeGazoleDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT TOP 1 Id FROM GCGestCom.TaxeGazole WHERE DomaineId = @DOMAINEID"))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            br.Value = true;
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        private static void RenseignerTaxeGazole(IDataReader dataReader, out TaxeGazole taxeGazole)
        {
            // Maps one reader row by column name; the Date column fills DateDebut, so an item read
            // back keeps the date that saving uses to pick the year to delete.
            taxeGazole = new TaxeGazole();
            taxeGazole.Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id");
            taxeGazole.DateDebut = DataReaderHelper.GetValue<DateTime>(dataReader, "Date");
            taxeGazole.Taux = DataReaderHelper.GetValue<Double>(dataReader, "Taux");
            taxeGazole.TransporteurId = DataReaderHelper.GetValue<Guid>(dataReader, "TransporteurId");
        }
    }
}
