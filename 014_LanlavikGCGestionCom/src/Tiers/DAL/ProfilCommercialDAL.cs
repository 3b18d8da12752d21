/*
 * Loads one, lists all and saves the commercial profiles (code, label, colour) of the current
 * domain in GCGestCom.ProfilCommercial. Every query is filtered by the domain from
 * GCService.RenvoyerDomaine, so profiles of other domains are never returned or overwritten. Each
 * method opens a GCDataAccessSession bound to its result, runs a single command and calls Complete
 * only if the result still reports success. Saving uses one MERGE keyed on domain and Id, so the
 * same call both creates and updates.
 */
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and only reachable from within
    /// its own assembly.
    /// </summary>
    class ProfilCommercialDAL
    {
        public static BusinessResult<ProfilCommercial> ChargerProfilCommercial(Guid id)
        {
            BusinessResult<ProfilCommercial> result = new BusinessResult<ProfilCommercial>();

            // A blank profile is assigned up front. When no row matches the domain and id, the
            // caller gets this empty object, with its Id left at the default, instead of null.
            result.Value = new ProfilCommercial();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT Code, Libelle, Couleur ");
            sql.Append("FROM GCGestCom.ProfilCommercial ");
            sql.Append("WHERE DomaineId = @DOMAINEID ");
            sql.Append("AND Id = @ID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ProfilCommercialDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("ID", id);

                    using (DataAccessReaderResult dataReaderResult = cmd.ExecuteReader())
                    {
                        if (dataReaderResult.Read())
                        {
                            result.Value.Id = id;
                            result.Value.Code = DataReaderHelper.GetStringValue(dataReaderResult, "Code");
                            result.Value.Libelle = DataReaderHelper.GetStringValue(dataReaderResult, "Libelle");
                            result.Value.Couleur = DataReaderHelper.GetStringValue(dataReaderResult, "Couleur");
                        }
                    }
                }
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        public static BusinessResult<IEnumerable<ProfilCommercial>> ChargerListeProfilsCommerciaux()
        {
            BusinessResult<IEnumerable<ProfilCommercial>> result = new BusinessResult<IEnumerable<ProfilCommercial>>();
            IList<ProfilCommercial> list = new List<ProfilCommercial>();

            // This empty list is only a placeholder: Value is replaced by the local list after the
            // session closes. The caller therefore receives whatever rows were read, even if the
            // session did not complete.
            result.Value = new List<ProfilCommercial>();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT Id, Code, Libelle, Couleur ");
            sql.Append("FROM GCGestCom.ProfilCommercial ");
            sql.Append("WHERE DomaineId = @DOMAINEID ");

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ProfilCommercialDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql.ToString()))
                {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReaderResult = cmd.ExecuteReader())
                    {
                        while (dataReaderResult.Read())
                        {
                            ProfilCommercial profil = new ProfilCommercial();
                            profil.Id = DataReaderHelper.GetGuidValue(dataReaderResult, "Id");
                            profil.Code = DataReaderHelper.GetStringValue(dataReaderResult, "Code");
                            profil.Libelle = DataReaderHelper.GetStringValue(dataReaderResult, "Libelle");
                            profil.Couleur = DataReaderHelper.GetStringValue(dataReaderResult, "Couleur");
                            list.Add(profil);
                            // Stops reading as soon as the result reports a failure. The profile
                            // just built has already been added, so it stays in the list.
                            if (!result.IsSuccess)
                                break;
                        }
                    }
                }
                if (result.IsSuccess) session.Complete();
            }

            result.Value = list;

            return result;
        }

        public static BusinessResult SauverProfilCommercial(ProfilCommercial profil)
        {
            BusinessResult result = new BusinessResult();
            
            // MERGE matches on DomaineId and Id: an existing row gets the new Code, Libelle and
            // Couleur, otherwise a row is inserted with the caller's Id. The caller must therefore
            // assign the Guid before saving a new profile. For example, saving a profile whose Id
            // is unseen in this domain inserts it, and saving it again updates that same row.
            string updateCommand = "MERGE GCGestCom.ProfilCommercial AS Target " +
                                   "USING (VALUES(@DomaineId, @Id,  @Code, @Libelle, @Couleur)) " +
                                   "AS Source (DomaineId, Id, Code, Libelle, Couleur) " +
                                   "ON Target.DomaineId = Source.DomaineId " +
                                   "AND Target.Id = Source.Id " +
                                   "WHEN MATCHED THEN UPDATE " +
                                   "SET Target.Code = Source.Code, " +
                                   "Target.Libelle = Source.Libelle, " +
                                   "Target.Couleur = Source.Couleur " +
                                   "WHEN NOT MATCHED BY Target " +
                                   "THEN INSERT(DomaineId, Id, Code, Libelle, Couleur) " +
                                   "VALUES (Source.DomaineId, Source.Id, Source.Code, Source.Libelle, Source.Couleur);";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ProfilCommercialDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(updateCommand))
                {
                    cmd.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    cmd.SetParam("@Id", profil.Id);
                    cmd.SetParam("@Code", profil.Code);
                    cmd.SetParam("@Libelle", profil.Libelle);
                    cmd.SetParam("@Couleur", profil.Couleur);
                    cmd.ExecuteNonQuery();
                }
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }
    }
}
