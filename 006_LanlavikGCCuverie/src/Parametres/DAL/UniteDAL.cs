/*
 * Reads and writes the Cuverie.Unite table for the current domain and maps its rows to Unite
 * objects, reporting outcomes through the caller's BusinessResult. Every method opens its own
 * GCDataAccessSession on that BusinessResult and calls Complete only while the result is still
 * successful. Both read queries use the same label rule and the same row mapper,
 * ChargerUniteDepuisDataReader, so their column lists must stay aligned with it. ModifierUnites
 * works as an upsert: units its UPDATE does not find are passed to AjouterUnites.
 * EstUtiliseePourLotVendange checks whether any LotVendange row refers to a unit.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class UniteDAL
    {
        #region Méthodes publiques
        /// <summary>
        /// Récupère l'unité d'après son identifiant de donnée système
        /// </summary>
        /// <param name="donneeSystemeId">donneeSystemeId</param>
        public static Unite ChargerUniteParDonneeSystemeId(string donneeSystemeId, BusinessResult br)
        {
            // Stays null when no unit of the domain carries this system data id; if several rows
            // match, only the first row read is returned.
            Unite resultat = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                // Units without system data keep their stored Libelle. System units get a label
                // that Commun.RenvoyerLibelle resolves from the resource id and the client's
                // country and language. The LEFT JOIN keeps units that have no DonneeSysteme row.
                const string SQL_SELECT_PAR_DONNNESYSTEMEID = @"SELECT u.Id, u.DonneeSystemeId, u.Coeff, u.Poids,
                                                                       Libelle = CASE 
                                                                                    WHEN u.DonneeSystemeId IS NULL
                                                                                        THEN u.Libelle
                                                                         ELSE Commun.RenvoyerLibelle(ds.ResourceId, @PAYSID, @LANGUEID)
                                                                       END
                                                                  FROM Cuverie.Unite u
                                                             LEFT JOIN Cuverie.DonneeSysteme ds on u.DonneeSystemeId = ds.Id
                                                                 WHERE u.DomaineId = @DomaineId
                                                                       AND u.DonneeSystemeId = @DONNEESYSTEMEID";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT_PAR_DONNNESYSTEMEID))
                {
                    // The domain comes from CVInfos, and the country and language fill the @PAYSID
                    // and @LANGUEID placeholders used by the label CASE.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient());
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient());
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Cuverie.Parametres.DAL.ParametresSQLParametres.Unite.DonneeSystemeId.ParameterName, donneeSystemeId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            resultat = ChargerUniteDepuisDataReader(dataReader);
                        }
                    }
                }

                // When br already carries a failure, Complete is skipped and the session is
                // disposed without being completed.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
        
        public static List<Unite> ChargerUnites(BusinessResult br)
        {
            // Returns an empty list, never null, when the domain has no units.
            List<Unite> resultat = new List<Unite>();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                // Uses the same projection and label rule as the single-unit query, but without
                // the system data filter, so every unit of the domain is returned.
                const string SQL_SELECT = @"SELECT u.Id, u.DonneeSystemeId, u.Coeff, u.Poids,
                                                                       Libelle = CASE 
                                                                                    WHEN u.DonneeSystemeId IS NULL
                                                                                        THEN u.Libelle
                                                                         ELSE Commun.RenvoyerLibelle(ds.ResourceId, @PAYSID, @LANGUEID)
                                                                       END
                                                                  FROM Cuverie.Unite u
                                                             LEFT JOIN Cuverie.DonneeSysteme ds on u.DonneeSystemeId = ds.Id
                                                                 WHERE u.DomaineId = @DomaineId";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, CVInfos.RenvoyerPaysClient());
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, CVInfos.RenvoyerLangueClient());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            resultat.Add(ChargerUniteDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        public static void AjouterUnites(IList<Unite> unites, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                const string SQL_INSERT = @"INSERT INTO Cuverie.Unite (Id, DonneeSystemeId, Libelle, Coeff, Poids, DomaineId) 
                                                         VALUES (@Id, @DonneeSystemeId, @Libelle, @Coeff, @Poids, @DomaineId)";

                // One command is reused for the whole batch. Parameters are added per unit and
                // cleared after each execution, so the next unit does not add duplicate parameter
                // names.
                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_INSERT))
                {
                    foreach (var unite in unites)
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Id.ParameterName, unite.Id));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.DonneeSystemeId.ParameterName, unite.DonneeSystemeId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Libelle.ParameterName, unite.Libelle));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Coeff.ParameterName, unite.Coeff));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Poids.ParameterName, unite.Poids));
                        // DomaineId comes from the current context, not from the Unite object, so
                        // every inserted row belongs to the current domain.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        public static void ModifierUnites(IList<Unite> unites, BusinessResult br)
        {
            // Collects the units the UPDATE did not reach, so they can be inserted afterwards.
            List<Unite> unitesAAjouter = new List<Unite>();
            
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                // Only Libelle, Coeff and Poids change; the Id and DonneeSystemeId of an existing
                // row keep their stored values.
                const string SQL_UPDATE = @"UPDATE Cuverie.Unite 
                                               SET Libelle = @Libelle, Coeff = @Coeff, Poids = @Poids 
                                             WHERE DomaineId=@DOMAINEID AND Id = @Id";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_UPDATE))
                {
                    foreach (var unite in unites)
                    {
                        cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        // A system unit gets an empty stored Libelle because the read queries
                        // resolve its displayed label from its resource; only user units store
                        // their own text.
                        if (!string.IsNullOrEmpty(unite.DonneeSystemeId))
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Libelle.ParameterName, string.Empty));
                        }
                        else
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Libelle.ParameterName, unite.Libelle));
                        }
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Coeff.ParameterName, unite.Coeff));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Poids.ParameterName, unite.Poids));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Id.ParameterName, unite.Id));
                        // A result of zero or fewer rows means no row with this Id exists in the
                        // domain. For example, with three units where only the second is missing,
                        // the second is queued and inserted later.
                        if (cmd.ExecuteNonQuery().CommandResult <= 0)
                        {
                            unitesAAjouter.Add(unite);
                        }

                        cmd.Parameters.Clear();
                    }
                }

                // The inserts run through AjouterUnites with the same br; it opens its own session
                // while this one is still open. The Complete below is reached only if those
                // inserts left br successful.
                if (unitesAAjouter.Count > 0)
                {
                    AjouterUnites(unitesAAjouter, br);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes by Id within the current domain; an Id with no matching row raises no error in
        /// this code.
        /// </summary>
        public static void SupprimerUnites(IList<Guid> unitesIds, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                const string SQL_DELETE = @"DELETE FROM Cuverie.Unite WHERE DomaineId=@DOMAINEID AND Id = @Id";
                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_DELETE))
                {
                    foreach (var uniteId in unitesIds)
                    {
                        // Each delete runs inside a GCDataAccessSessionDelete scope built from the
                        // session, the command, the Cuverie schema, the Unite table name and the
                        // id being deleted.
                        using (new GCDataAccessSessionDelete(
                            session,
                            cmd,
                            CommonCst.SchemaBDDGC.Cuverie,
                            CommonCst.TablesGC.Cuverie.Unite,
                            uniteId))
                        {
                            cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Unite.Id.ParameterName, uniteId));
                            cmd.ExecuteNonQuery();
                            // Clearing inside the scope prepares the shared command for the next
                            // id.
                            cmd.Parameters.Clear();
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Methodes Private/Protected
        /// <summary>
        /// Expects the five columns Id, DonneeSystemeId, Coeff, Poids and Libelle. Coeff and Poids
        /// may be NULL and become nullable doubles, and Libelle is the label computed by the
        /// query's CASE rather than the stored column.
        /// </summary>
        internal static Unite ChargerUniteDepuisDataReader(DataAccessReaderResult dataReader)
        {
            Unite unite = new Unite()
            {
                Id = dataReader.GetGuidValue("Id"),
                DonneeSystemeId = dataReader.GetStringValue("DonneeSystemeId"),
                Coeff = dataReader.GetNullableValue<Double>("Coeff"),
                Poids = dataReader.GetNullableValue<Double>("Poids"),
                Libelle = dataReader.GetStringValue("Libelle")
            };

            return unite;
        }

        #endregion

        #region requete statique
        /// <summary>
        /// Tells whether any LotVendange row of the current domain refers to this unit.
        /// </summary>
        public static Boolean EstUtiliseePourLotVendange(Guid uniteId, BusinessResult br)
        {
            bool Resultat;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(UniteDAL)))
            {
                // TOP 1 stops at the first reference, because only existence matters, not the
                // count.
                const string SQL_SELECT = @"SELECT TOP 1 Id
                                              FROM Cuverie.LotVendange 
                                             WHERE DomaineId=@DOMAINEID AND UniteId = @UniteId";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_SELECT))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.UniteId.ParameterName, uniteId));

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Read returns true when at least one row exists, and that value is the
                        // answer.
                        Resultat = dataReader.Read(); 
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return Resultat;
        }
        #endregion
    }
}
