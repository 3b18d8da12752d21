/*
 * Reads stock units from GCGestCom.UniteStock, either the whole list or a single unit by id. Each
 * label is resolved in SQL by Commun.RenvoyerLibelle from the unit's ResourceId and the client's
 * country and language, which GCService supplies. Both methods use their own GCDataAccessSession
 * on the caller's BusinessResult and call Complete only when it reports success.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès aux données de la table Unite
    /// </summary>
    public static class UniteStockDAL
    {
        /// <summary>Charger la liste des Unites</summary>
        /// <param name="gestionErreurs"></param>
        /// <returns>Liste des Unites de stock </returns>
        public static List<UniteStock> ChargerListeUniteStock(BusinessResult gestionErreurs)
        {
            // An empty table yields an empty list, not null.
            List<UniteStock> retour = new List<UniteStock>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(UniteStockDAL)))
            {
                // ResourceId is selected but only used inside the label function. Just Id and the
                // resolved label are copied onto each UniteStock.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("SELECT Id, ResourceId,  Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) as Lib  FROM GCGestCom.UniteStock U"))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    dataCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());

                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            UniteStock uniteStock = new UniteStock();
                            // string.Empty is passed as the default for both the id and the label.
                            uniteStock.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", string.Empty);
                            uniteStock.Libelle = LectureEtConversionDonnees.LitDataReader(dataReader, "Lib", string.Empty);
                            retour.Add(uniteStock);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        /// <summary>Charger une uniteStock par son Id</summary>
        /// <param name="UniteStockId"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns>UniteStock selectionne </returns>
        public static UniteStock ChargerUniteStockParId(string UniteStockId, BusinessResult gestionErreurs)
        {
            // Created before the query and always returned, so the method never returns null. When
            // no row matches, the caller gets this new object without any properties set by the
            // query.
            UniteStock uniteStock = new UniteStock();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(UniteStockDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("SELECT Id, ResourceId,  Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) as Lib  FROM GCGestCom.UniteStock U  WHERE Id=@UNITESTOCKID "))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    dataCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());
                    // The id is compared as text.
                    dataCommand.SetParam(GestionComParametresSQLParamFixe.UniteStock.UniteStockId.ParameterName, UniteStockId);

                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (dataReader.Read())
                        {
                            uniteStock.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", string.Empty);
                            uniteStock.Libelle = LectureEtConversionDonnees.LitDataReader(dataReader, "Lib", string.Empty);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return uniteStock;
        }
    }
}
