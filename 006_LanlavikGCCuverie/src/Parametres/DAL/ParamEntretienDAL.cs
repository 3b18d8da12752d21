/*
 * Stores, for each company of the current domain, the depot used for maintenance destocking, in
 * Cuverie.ParamDepotDestockageEntretien. Saving replaces the whole set: every row of the domain is
 * deleted, then one row is inserted per entry that has a depot. Each of those steps runs in its
 * own session, opened while an outer session is held, and the outer session is completed only if
 * both merged results succeed. Loading lists every company of the domain through a left join, so
 * companies without a depot come back with a null depot, the same shape that saving filters.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.GC.Common;
using System.Linq;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParamEntretienDAL
    {
        #region Methodes internes

        /// <summary>
        ///   Sauve les paramètres des frais d'entretien.
        /// </summary>
        internal static BusinessResult SauverParamEntretien(ParamEntretien paramEntretien)
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamEntretienDAL)))
            {
                //supprimer tous les paramétrages de dépot pour le domaineId
                br.Merge(SupprimerDepotsDestockage());
                // A failed delete returns at once, which skips the insert and leaves the outer
                // session uncompleted.
                if (!br.IsSuccess)
                    return br;

                // The insert step runs even when no entry has a depot; in that case the save
                // leaves the domain with no rows at all.
                br.Merge(AjouterDepotsDestockageEntretien(paramEntretien.ListeDepotDestockageEntreprise));

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        #region Methode privée

        /// <summary>
        /// Ajouter les dépôts de destockage dans la table paramDepotDestokageEntretien.
        /// </summary>
        /// <param name="listParamDepot">Liste de type ParamDepotDestockageEntreprise.</param>
        /// <returns>BusinessResult.</returns>
        private static BusinessResult AjouterDepotsDestockageEntretien(List<ParamDepotDestockageEntreprise> listParamDepot)
        {
            BusinessResult br = new BusinessResult();

            // Entries whose DepotDestockageId is null are skipped, so a company without a depot
            // has no row after saving.
            var plListeDepotPosDestockEntrepriseId = listParamDepot.Where(d => d.DepotDestockageId != null);

            // With nothing to insert, no session is opened and a successful result is returned.
            if (plListeDepotPosDestockEntrepriseId.Any())
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamEntretienDAL)))
                {
                    string sqlInsert = @" INSERT INTO Cuverie.ParamDepotDestockageEntretien 
                                            (DomaineId,SocieteId,DepotId) 
                                            VALUES 
                                            (@DOMAINEID, @ENTREPRISEFACTURANTEID, @DEPOTID) ";

                    using (DataAccessCommand command = session.CreateSqlCommand(sqlInsert))
                    {
                        foreach (var item in plListeDepotPosDestockEntrepriseId)
                        {
                            // One command is reused for every row. Clearing its parameters before
                            // each row means every insert binds only the current values.
                            command.Parameters.Clear();
                            command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                            command.SetParam("ENTREPRISEFACTURANTEID", item.EntrepriseFacturanteId);
                            command.SetParam("DEPOTID", item.DepotDestockageId);

                            command.ExecuteNonQuery();

                            // The loop stops at the first failure, which leaves the later entries
                            // uninserted and the session uncompleted.
                            if (!br.IsSuccess)
                                break;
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

        /// <summary>
        ///   Supprimer les dépôts de destockage de la table ParamDepotDestockageEntretien.
        /// </summary>
        /// <returns>BusinessResult.</returns>
        private static BusinessResult SupprimerDepotsDestockage()
        {
            BusinessResult br = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamInterventionDAL)))
            {
                // Every row of the current domain is removed, whatever the company.
                string sqlDelete = "DELETE Cuverie.ParamDepotDestockageEntretien WHERE DomaineId=@DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sqlDelete))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    command.ExecuteNonQuery();
                }


                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        #endregion
        #endregion

        #region Methode Public

        /// <summary>
        /// Charge le paramétrage des dépôts de destockage de l'entretien pour chaque société.
        /// </summary>
        /// <returns>Liste des dépôts de destockage par société.</returns>
        internal static BusinessResult<List<ParamDepotDestockageEntreprise>> ChargerDepotsDestockageEntretien()
        {
            BusinessResult<List<ParamDepotDestockageEntreprise>> br = new BusinessResult<List<ParamDepotDestockageEntreprise>>();
            List<ParamDepotDestockageEntreprise> listParamLigne = new List<ParamDepotDestockageEntreprise>();
            string sqlSelect = @" SELECT s.Id, d.DepotId 
                                  FROM  Commun.Societe s 
                                  LEFT JOIN Cuverie.ParamDepotDestockageEntretien d ON s.DomaineId = d.DomaineId 
                                                                                   AND s.Id = d.SocieteId 
                                  WHERE s.DomaineId = @DOMAINEID ";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ParamEntretienDAL)))
            {
                using (var command = session.CreateSqlCommand(sqlSelect))
                {
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    using (var reader = command.ExecuteReader())
                    {
                        // A company matched by several depot rows appears once per row, and a
                        // company with none appears once.
                        while (reader.Read())
                        {
                            var entrepriseFacturanteId = reader.GetGuidValue("Id");
                            // DepotId is read as nullable because the left join gives NULL for
                            // companies without a configured depot.
                            var depotId = reader.GetNullableValue<Guid>("DepotId");

                            listParamLigne.Add(
                             new ParamDepotDestockageEntreprise
                             {
                                 EntrepriseFacturanteId = entrepriseFacturanteId,
                                 DepotDestockageId = depotId,
                             });
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();

                    // The list is only exposed when the session completed; on failure, br.Value is
                    // not assigned here.
                    br.Value = listParamLigne;
                }
            }
            return br;
        }

        #endregion
    }
}
