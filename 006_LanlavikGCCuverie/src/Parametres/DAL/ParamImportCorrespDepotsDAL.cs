using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.Import;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    /// <summary>
    /// Contient les méthodes pour réaliser l'accès aux données pour les correspondances de dépôts
    /// entre V8 et V13.
    /// </summary>
    public static class ParamImportCorrespDepotsDAL
    {
        /// <summary>
        /// Enregistre une correspondance dans la base.
        /// </summary>
        /// <param name="correspondance">Correspondance à enregistrer dans la base.</param>
        /// <returns>Un objet business result selon si l'enregistrement a marché ou non.</returns>
        public static BusinessResult SauverCorrespondance(ParamImportCorrespDepots correspondance)
        {
            // Fails fast on a null argument before any session or transaction is opened.
            Requires.NotNull(correspondance, "correspondance");

            BusinessResult results = new BusinessResult();

            // The session records errors into results, so a failed command shows up in
            // results.IsSuccess instead of throwing out of this method.
            using(var sqlSession = new GCDataAccessSession(results, typeof(ParamImportCorrespDepots)))
            {
                // Création de la requete d'insertion.
                StringBuilder sbr = new StringBuilder();
                sbr.Append("INSERT INTO Cuverie.CorrespondanceDepotCuveV8 (CodeDepotV8, DepotV13Id, DomaineId) ");
                sbr.Append("VALUES (@CODEDEPOTV8, @DEPOTV13ID, @DOMAINEID)");

                using(var cmd = sqlSession.CreateSqlCommand(sbr.ToString()))
                {
                    cmd.SetParam("@CODEDEPOTV8", correspondance.CodeDepotV8);
                    cmd.SetParam("@DEPOTV13ID", correspondance.DepotV13Id);
                    // The estate id comes from the current context, never from the argument, so a
                    // record is always saved under the estate in use.
                    cmd.SetParam("@DOMAINEID", CVInfos.RenvoyerDomaineId());

                    cmd.ExecuteNonQuery();
                }

                // Complete is only called on success; leaving the session without it means the
                // insert is not committed.
                if(results.IsSuccess)
                {
                    sqlSession.Complete();
                }
            }
            return results;
        }

        /// <summary>
        /// Enregistre une liste de correspondance dans la base.
        /// </summary>
        /// <param name="listeCorrespondances">Liste des correspondances à enregistrer dans la base.</param>
        /// <returns>Un objet business result selon si l'enregistrement a marché ou non.</returns>
        public static BusinessResult SauverListeCorrespondances(List<ParamImportCorrespDepots> listeCorrespondances)
        {
            // Errors from loading the existing list are merged first, so a failed load already
            // makes results unsuccessful.
            BusinessResult results = new BusinessResult();

            // Chargement de l'ancienne liste de correspondances.
            BusinessResult<List<ParamImportCorrespDepots>> brListeCorrespondances = ChargerListeCorrespondances();
            results.Merge(brListeCorrespondances);

            // Each SauverCorrespondance call opens its own session inside this one, so every
            // insert depends on this outer Complete being reached.
            using(var sqlSession = new GCDataAccessSession(results, typeof(List<ParamImportCorrespDepots>)))
            {
                // A null list throws here; an empty list saves nothing and still completes with a
                // successful result.
                foreach(ParamImportCorrespDepots correspondance in listeCorrespondances)
                {
                    // On vérifie que la correspondance n'existe pas déjà dans la table
                    if(brListeCorrespondances.Value != null && !brListeCorrespondances.Value.Exists(x => Object.Equals(x.DepotV13Id, correspondance.DepotV13Id) && String.Equals(x.CodeDepotV8.Trim(), correspondance.CodeDepotV8.Trim())))
                    {
                        BusinessResult result = SauverCorrespondance(correspondance);
                        results.Merge(result);
                    }
                    else
                    {
                        results.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, correspondance.CodeDepotV8);
                    }

                    // Stops at the first error and returns before Complete, so none of the earlier
                    // inserts in this call are kept.
                    if(!results.IsSuccess)
                    {
                        return results;
                    }
                }
                
                sqlSession.Complete();
            }
            return results;
        }

        /// <summary>
        /// Charge la liste des correspondances enregistrées dans la base de données.
        /// </summary>
        /// <returns>Un objet business result contenant la liste des correspondances.</returns>
        public static BusinessResult<List<ParamImportCorrespDepots>> ChargerListeCorrespondances()
        {
            BusinessResult<List<ParamImportCorrespDepots>> results = new BusinessResult<List<ParamImportCorrespDepots>>();
            List<ParamImportCorrespDepots> listeCorrespondances = new List<ParamImportCorrespDepots>();

            // An empty table for the estate gives an empty list, never null.
            using(var sqlSession = new GCDataAccessSession(results, typeof(List<ParamImportCorrespDepots>)))
            {
                // Création de la requete de récupération.
                StringBuilder sbr = new StringBuilder();
                sbr.Append("SELECT CodeDepotV8, DepotV13Id ");
                sbr.Append("FROM Cuverie.CorrespondanceDepotCuveV8 ");
                sbr.Append("WHERE DomaineId = @DomaineId");

                using(var cmd = sqlSession.CreateSqlCommand(sbr.ToString()))
                {
                    cmd.SetParam("@DomaineId", CVInfos.RenvoyerDomaineId());

                    using(DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while(reader.Read())
                        {
                            ParamImportCorrespDepots correspondance = CreerCorrespondanceDepuisReader(reader);
                            listeCorrespondances.Add(correspondance);
                        }
                    }
                }

                if(results.IsSuccess)
                {
                    sqlSession.Complete();
                }
            }
            // The list is assigned even when the session reported an error, so callers must check
            // IsSuccess and not only Value.
            results.Value = listeCorrespondances;
            return results;
        }

        /// <summary>
        /// Charge une correspondane dans la base en fonction du code V8.
        /// </summary>
        /// <param name="codeV8">Code V8 du dépôt dont on recherche la correspondance</param>
        /// <returns>Un objet business result contenant la correspondance.</returns>
        public static BusinessResult<ParamImportCorrespDepots> ChargerCorrespondanceParCodeV8(string codeV8)
        {
            BusinessResult<ParamImportCorrespDepots> results = new BusinessResult<ParamImportCorrespDepots>();
            // When no row matches, the caller gets this empty object rather than null.
            ParamImportCorrespDepots correspondance = new ParamImportCorrespDepots();

            using(var sqlSession = new GCDataAccessSession(results, typeof(ParamImportCorrespDepots)))
            {
                // Création de la requete de récupération.
                StringBuilder sbr = new StringBuilder();
                sbr.Append("SELECT CodeDepotV8, DepotV13Id ");
                sbr.Append("FROM Cuverie.CorrespondanceDepotCuveV8 ");
                sbr.Append("WHERE DomaineId = @DomaineId AND CodeDEpotV8 = @CodeDepotV8");

                using(var cmd = sqlSession.CreateSqlCommand(sbr.ToString()))
                {
                    cmd.SetParam("@DomaineId", CVInfos.RenvoyerDomaineId());
                    cmd.SetParam("@CodeDepotV8", codeV8);

                    using(DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // If several rows share the code, the last one read wins.
                        while(reader.Read())
                        {
                            correspondance = CreerCorrespondanceDepuisReader(reader);
                        }
                    }
                }

                if(results.IsSuccess)
                {
                    sqlSession.Complete();
                }
            }
            results.Value = correspondance;
            return results;
        }
        
        /// <summary>
        /// Crée un objet "ParamImportCorrespDepot" à partir d'un objet reader.
        /// </summary>
        /// <param name="reader">Reader contenant les données pour remplir ParamImportCorrespDepots.</param>
        /// <returns>ParamImportCorrespDepot contenant les données récupérées dans le reader.</returns>
        private static ParamImportCorrespDepots CreerCorrespondanceDepuisReader(DataAccessReaderResult reader)
        {
            // Only the two selected columns are mapped; DomaineId is not read back.
            return new ParamImportCorrespDepots()
            {
                CodeDepotV8 = reader.GetStringValue("CodeDepotV8"),
                DepotV13Id = reader.GetValue<Guid>("DepotV13Id")
            };
        }
    }
}
