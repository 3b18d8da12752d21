/*
 * Loads every MvtStockNature row, with its label resolved by the SQL function
 * Commun.RenvoyerLibelle for the client's country and language taken from GCService. The caller
 * supplies the BusinessResult that collects errors, and the session completes only if that result
 * reports success.
 */
using GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe MvtStockNature.
    /// </summary>
    public static class MvtStockNatureDAL
    {
        #region Méthodes publiques

        /// <summary>
        /// Récupère une liste de MvtStockNature.
        /// </summary>
        /// <param name="gestionErreurs">Gestion des erreurs.</param>
        /// <returns>
        /// Une liste de MvtStockNature.
        /// </returns>
        public static List<MvtStockNature> ChargerListeMvtStockNature(BusinessResult gestionErreurs)
        {
            List<MvtStockNature> liste = new List<MvtStockNature>();
            using (GCDataAccessSession s = new GCDataAccessSession(gestionErreurs, typeof(MvtStockNatureDAL)))
            {
                // The label is computed on the server from ResourceId, and there is no WHERE
                // clause, so every nature row comes back.
                const string RQSELECT = @"SELECT Id, ResourceId,  Commun.RenvoyerLibelle(N.ResourceId, @PAYSID, @LANGUEID) as Lib " +
                                              " FROM GCGestCom.MvtStockNature N";

                using (DataAccessCommand cmd = s.CreateSqlCommand(RQSELECT))
                {
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    cmd.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());
                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MvtStockNature mouvementStockNature = new MvtStockNature();
                            // A missing or NULL Id or label becomes an empty string through the
                            // default argument.
                            mouvementStockNature.Id = LectureEtConversionDonnees.LitDataReader<string>(reader, "Id", string.Empty);
                            mouvementStockNature.Libelle = LectureEtConversionDonnees.LitDataReader<string>(reader, "Lib", string.Empty);
                            liste.Add(mouvementStockNature);
                        }
                    }
                    // This checks the caller's result, so an error recorded before this call also
                    // prevents Complete. The list built so far is returned either way.
                    if (gestionErreurs.IsSuccess)
                    {
                        s.Complete();
                    }
                }
            }
            return liste;
        }
        #endregion
    }
}
