/*
 * Reads and writes the domain's general accounting settings (GCGestCom.ParamGenCompta) and the
 * per-company accounting settings (GCGestCom.ParamComptaEntreprise) with hand-written SQL. Every
 * statement either filters on or writes the domain returned by GCService.RenvoyerDomaine(), so
 * callers never pass a domain. Each public method creates the BusinessResult it will return and
 * opens its own GCDataAccessSession on that object. It then runs one command and calls Complete
 * only if that same result still reports success. The load methods build entities from reader rows
 * through the two mapper methods at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Compta.DAL
{
    /// <summary>
    /// Objet DAL pour les Paramètres Généraux Comptables.
    /// </summary>
    public static class ParamGenComptaDAL
    {
        /// <summary>
        /// Sauvegarde des paramètres généraux de comptabilité.
        /// </summary>
        /// <param name="param">Paramètres généraux de comptabilité.</param>
        /// <returns>BusinessResult du sauvegarde.</returns>
        public static BusinessResult SauverParamGenCompta(ParamGenCompta param)
        {
            // The update matches on both DomaineId and Id, so an Id that is unknown in the current
            // domain updates no row. The affected row count is never read, so updating zero rows
            // is not reflected in the returned result.
            string requeteSql = "UPDATE GCGestCom.ParamGenCompta" +
                " SET" +
                " RadicalComptesClientsPrimeurs = @RADICALCOMPTESCLIENTSPRIMEURS," +
                " CompteCentralisateurClients = @COMPTECENTRALISATEURCLIENTS," +
                " CompteCentralisateurClientsPrimeurs = @COMPTECENTRALISATEURCLIENTSPRIMEURS," +
                " CompteCentralisateurFournisseurs = @COMPTECENTRALISATEURFOURNISSEURS," +
                " AutoliquidationTVA = @AUTOLIQUIDATIONTVA" +
                " WHERE" +
                " DomaineId = @DOMAINEID" +
                " AND Id = @ID ";

            // The result is created before the session and handed to it. The same object is the
            // success flag checked before Complete and the value returned to the caller.
            BusinessResult resultatRetour = new BusinessResult();
            using (GCDataAccessSession aSession = new GCDataAccessSession(resultatRetour, typeof(ParamGenComptaDAL)))
            {
                using (DataAccessCommand dataAccessCommand = aSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("ID", param.Id);
                    dataAccessCommand.SetParam("RADICALCOMPTESCLIENTSPRIMEURS", param.RadicalComptesClientsPrimeurs);
                    dataAccessCommand.SetParam("COMPTECENTRALISATEURCLIENTS", param.CompteCentralisateurClient);
                    dataAccessCommand.SetParam("COMPTECENTRALISATEURCLIENTSPRIMEURS", param.CompteCentralisateurClientPrimeur);
                    dataAccessCommand.SetParam("COMPTECENTRALISATEURFOURNISSEURS", param.CompteCentralisateurFournisseur);
                    dataAccessCommand.SetParam("AUTOLIQUIDATIONTVA", param.AutoliquidationTVA);
                    // The return value of ExecuteNonQuery is ignored; only the state of
                    // resultatRetour decides what happens next.
                    dataAccessCommand.ExecuteNonQuery();
                }

                // Complete is reached only when the shared result still reports success after the
                // command; otherwise the session is disposed without Complete.
                if (resultatRetour.IsSuccess)
                {
                    aSession.Complete();
                }
            }

            return resultatRetour;
        }

        ///  <summary>
        ///  Sauvegarder les paramètres comptables d'une entreprise.
        ///  </summary> 
        ///  <param name="paramComptaEntreprise">Paramètres comptables d'une entreprise.</param>
        ///  <returns>BusinessResult du sauvegarde.</returns>
        public static BusinessResult SauverParamComptaEntreprise(ParamComptaEntreprise paramComptaEntreprise)
        {
            // The company row is found through the SocieteId column, which is bound to
            // EntrepriseFacturanteId: the entity and the table name the same key differently. As
            // with the general settings, an unmatched key updates nothing and nothing reports it.
            string requeteSql = "UPDATE GCGestCom.ParamComptaEntreprise" +
                " SET" +
                " JournalAchatId = @JOURNALACHATID," +
                " JournalODId = @JOURNALODID," +
                " JournalVenteId = @JOURNALVENTEID," +
                " TypeComptaEcritureQte1Id = @TYPECOMPTAECRITUREQTE1ID," +
                " TypeComptaEcritureQte2Id = @TYPECOMPTAECRITUREQTE2ID," +
                " NumeroDossier = @NUMERODOSSIER" +
                " WHERE" +
                " DomaineId = @DOMAINEID" +
                " AND SocieteId = @ENTREPRISEFACTURANTEID ";

            BusinessResult resultatRetour = new BusinessResult();
            using (GCDataAccessSession aSession = new GCDataAccessSession(resultatRetour, typeof(ParamGenComptaDAL)))
            {
                using (DataAccessCommand dataAccessCommand = aSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam("ENTREPRISEFACTURANTEID", paramComptaEntreprise.EntrepriseFacturanteId);
                    dataAccessCommand.SetParam("JOURNALACHATID", paramComptaEntreprise.JournalAchatId);
                    dataAccessCommand.SetParam("JOURNALODID", paramComptaEntreprise.JournalODId);
                    dataAccessCommand.SetParam("JOURNALVENTEID", paramComptaEntreprise.JournalVenteId);
                    dataAccessCommand.SetParam("TYPECOMPTAECRITUREQTE1ID", paramComptaEntreprise.TypeComptaEcritureQte1Id);
                    dataAccessCommand.SetParam("TYPECOMPTAECRITUREQTE2ID", paramComptaEntreprise.TypeComptaEcritureQte2Id);
                    dataAccessCommand.SetParam("NUMERODOSSIER", paramComptaEntreprise.NumeroDossier);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (resultatRetour.IsSuccess)
                {
                    aSession.Complete();
                }
            }

            return resultatRetour;
        }

        /// <summary>
        /// Sauvegarder les paramètres comptables pour une nouvelle entreprise
        /// en fonction des paramètres d'une entreprise existante. 
        /// </summary>
        /// <param name="paramComptaEntreprise">Paramètres comptables d'une entreprise existante.</param>
        /// <param name="idNouvelleEntreprise">Id de la nouvelle entreprise à créer.</param>
        /// <returns>BusinessResult du sauvegarde.</returns>
        public static BusinessResult SauverParamComptaPourNouvelleEntreprise(ParamComptaEntreprise paramComptaEntreprise, Guid idNouvelleEntreprise)
        {
            // Copies an existing company's journals and quantity entry types into a new company
            // row, but stores NumeroDossier one higher than the source. For example, a source
            // NumeroDossier of 12 gives 13 to the new company. NumeroDossier is nullable on the
            // entity, and in SQL NULL + 1 is NULL, so a NULL number reaching the server yields a
            // new row with no number.
            string requeteSql = @"INSERT INTO GCGestCom.ParamComptaEntreprise" +
                                "(DomaineId,SocieteId,JournalAchatId,JournalODId,JournalVenteId,TypeComptaEcritureQte1Id,TypeComptaEcritureQte2Id,NumeroDossier) " +
                                "VALUES(@DOMAINEID,@SOCIETEID,@JOURNALACHATID,@JOURNALODID,@JOURNALVENTEID,@TYPECOMPTAECRITUREQTE1ID,@TYPECOMPTAECRITUREQTE2ID,@NUMERODOSSIER + 1)";

            BusinessResult resultatRetour = new BusinessResult();
            using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(resultatRetour, typeof(ParamGenComptaDAL)))
            {
                using (DataAccessCommand dataAccessCommand = gcDataAccessSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The new row takes idNouvelleEntreprise as its SocieteId. The
                    // EntrepriseFacturanteId of the source object plays no part in this insert.
                    dataAccessCommand.SetParam("SOCIETEID", idNouvelleEntreprise);
                    dataAccessCommand.SetParam("JOURNALACHATID", paramComptaEntreprise.JournalAchatId);
                    dataAccessCommand.SetParam("JOURNALODID", paramComptaEntreprise.JournalODId);
                    dataAccessCommand.SetParam("JOURNALVENTEID", paramComptaEntreprise.JournalVenteId);
                    dataAccessCommand.SetParam("TYPECOMPTAECRITUREQTE1ID", paramComptaEntreprise.TypeComptaEcritureQte1Id);
                    dataAccessCommand.SetParam("TYPECOMPTAECRITUREQTE2ID", paramComptaEntreprise.TypeComptaEcritureQte2Id);
                    dataAccessCommand.SetParam("NUMERODOSSIER", paramComptaEntreprise.NumeroDossier);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (resultatRetour.IsSuccess)
                {
                    gcDataAccessSession.Complete();
                }
            }

            return resultatRetour;
        }

        /// <summary>
        ///  Chargement des paramètres généraux de comptabilité.
        /// </summary>
        /// <returns>BusinessResult du chargement, param généraux comptables chargés.</returns>
        public static BusinessResult<ParamGenCompta> ChargerParamGenCompta()
        {
            // Two statements go in one batch and come back as two result sets. The first is the
            // domain's settings row. The second is a single bit 1 row, present only if at least
            // one supplier of the domain has AutoLiquidation = 1; TOP 1 keeps it to one row
            // however many such suppliers exist.
            string requeteSql = @"SELECT pgc.Id, pgc.RadicalComptesClientsPrimeurs, pgc.CompteCentralisateurClients, pgc.CompteCentralisateurClientsPrimeurs, pgc.CompteCentralisateurFournisseurs, pgc.AutoliquidationTVA FROM GCGestCom.ParamGenCompta pgc WHERE pgc.DomaineId = @DOMAINEID;";
            requeteSql += " SELECT TOP 1 CAST(1 AS bit) FROM GCGestCom.Fournisseur f WHERE f.DomaineId = @DOMAINEID AND f.AutoLiquidation = 1;";

            BusinessResult<ParamGenCompta> resultatRetour = new BusinessResult<ParamGenCompta>();
            using (GCDataAccessSession aSession = new GCDataAccessSession(resultatRetour, typeof(ParamGenComptaDAL)))
            {
                using (DataAccessCommand dataAccessCommand = aSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Only the first settings row is read. If the domain has none, Value stays
                        // null and the caller gets a result whose Value is null.
                        if (dataReader.Read())
                        {
                            ParamGenCompta paramGenCompta = AlimenterParamGenComptaDepuisDataReader(dataReader);

                            // The row is mapped first, and Value is assigned only if the shared
                            // result still reports success at that point.
                            if (resultatRetour.IsSuccess)
                            {
                                resultatRetour.Value = paramGenCompta;
                            }
                        }

                        // Reads the second result set. It is empty when no supplier uses
                        // autoliquidation, and then EstUtiliseAutoliquidationTVA keeps its
                        // default. It is only read when Value is set, which only happens when a
                        // settings row exists.
                        if (resultatRetour.Value != null && dataReader.NextResult() && dataReader.Read())
                        {
                            resultatRetour.Value.EstUtiliseAutoliquidationTVA = dataReader.GetBoolean(0);
                        }
                    }
                }

                if (resultatRetour.IsSuccess)
                {
                    aSession.Complete();
                }
            }

            return resultatRetour;
        }

        /// <summary>
        /// Alimenter un objet ParamGenCompta avec des données d'un data reader.
        /// </summary>
        /// <param name="dataReader">Data reader.</param>
        /// <returns>Objet ParamGenCompta.</returns>
        private static ParamGenCompta AlimenterParamGenComptaDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Columns are read by name, so the SELECT list above must keep these names.
            // CompteCentralisateurClients in SQL maps to CompteCentralisateurClient on the entity,
            // and the primeur and supplier accounts follow the same pattern.
            return new ParamGenCompta
            {
                Id = dataReader.GetGuidValue("Id"),
                RadicalComptesClientsPrimeurs = dataReader.GetStringValue("RadicalComptesClientsPrimeurs"),
                AutoliquidationTVA = dataReader.GetValue<bool>("AutoliquidationTVA"),
                CompteCentralisateurClient = dataReader.GetStringValue("CompteCentralisateurClients"),
                CompteCentralisateurClientPrimeur = dataReader.GetStringValue("CompteCentralisateurClientsPrimeurs"),
                CompteCentralisateurFournisseur = dataReader.GetStringValue("CompteCentralisateurFournisseurs")
            };
        }

        ///  <summary>
        ///  Chargement de tous les paramètres comptables d'une entreprise.
        ///  </summary>
        ///  <returns>Listes des paramètres comptables par entreprise.</returns>
        public static BusinessResult<List<ParamComptaEntreprise>> ChargerParamComptaEntreprise()
        {
            // Returns every company settings row of the domain. The query has no ORDER BY, so the
            // row order is not fixed.
            string requeteSql = "SELECT PCE.JournalAchatId, PCE.JournalODId, PCE.JournalVenteId, PCE.TypeComptaEcritureQte1Id, PCE.TypeComptaEcritureQte2Id, PCE.SocieteId, PCE.NumeroDossier " +
                               "FROM GCGestCom.ParamComptaEntreprise PCE WHERE PCE.DomaineId = @DOMAINEID ";

            BusinessResult<List<ParamComptaEntreprise>> resultatRetour = new BusinessResult<List<ParamComptaEntreprise>>();
            // Value starts as an empty list, so the returned Value is an empty list rather than
            // null when the session does not report success.
            resultatRetour.Value = new List<ParamComptaEntreprise>();

            // Rows are collected in a separate list and assigned to Value only once the result
            // reports success. On failure the caller therefore sees the empty list, never a partly
            // filled one.
            List<ParamComptaEntreprise> listeParamComptaEntreprise = new List<ParamComptaEntreprise>();

            using (GCDataAccessSession aSession = new GCDataAccessSession(resultatRetour, typeof(ParamGenComptaDAL)))
            {
                using (DataAccessCommand dataAccessCommand = aSession.CreateSqlCommand(requeteSql))
                {
                    dataAccessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // Chargement d'un data reader contenant les éléments de la requète de GCGestCom.ParamComptaEntreprise.
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // A domain with no company settings ends with an empty list and a
                        // successful result.
                        while (dataReader.Read())
                        {
                            listeParamComptaEntreprise.Add(ChargerParamComptaEntrepriseDepuisDataReader(dataReader));
                        }
                    }
                }

                if (resultatRetour.IsSuccess)
                {
                    resultatRetour.Value = listeParamComptaEntreprise;
                    aSession.Complete();
                }
            }

            return resultatRetour;
        }

        /// <summary>
        /// Alimenter un objet ParamComptaEntreprise avec des données d'un data reader.
        /// </summary>
        /// <param name="dataReader">Data reader.</param>
        /// <returns>Objet ParamComptaEntreprise.</returns>
        internal static ParamComptaEntreprise ChargerParamComptaEntrepriseDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // NumeroDossier is read as a nullable int, so a company without a file number keeps
            // null. The journal and entry-type ids are read as strings, and the SocieteId column
            // becomes EntrepriseFacturanteId.
            return new ParamComptaEntreprise
            {
                JournalAchatId = dataReader.GetStringValue("JournalAchatId"),
                JournalODId = dataReader.GetStringValue("JournalODId"),
                JournalVenteId = dataReader.GetStringValue("JournalVenteId"),
                TypeComptaEcritureQte1Id = dataReader.GetStringValue("TypeComptaEcritureQte1Id"),
                TypeComptaEcritureQte2Id = dataReader.GetStringValue("TypeComptaEcritureQte2Id"),
                EntrepriseFacturanteId = dataReader.GetGuidValue("SocieteId"),
                NumeroDossier = dataReader.GetNullableValue<int>("NumeroDossier")
            };
        }
    }
}
