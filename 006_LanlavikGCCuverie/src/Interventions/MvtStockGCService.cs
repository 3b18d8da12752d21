using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IW.Data;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Cuverie.Interventions.DAL;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Read-only service over stock movements. Both methods return the BusinessResult from
    /// MvtStockGCDAL unchanged.
    /// </summary>
    public class MvtStockGCService : ServiceBase, IMvtStockGCService
    {
        /// <summary>
        /// Récupérer les mouvements de stock par identifiant de contenu
        /// </summary>
        /// <param name="contenuId">Identifiant du contenu</param>
        /// <returns>Liste des mouvements de stock</returns>
        public BusinessResult<List<MvtStockGC>> ChargerMvtsStocksGCParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax)
        {
            // dtMin and dtMax bound the movements returned for the content. They are passed
            // through without being checked or reordered, so a min later than the max reaches the
            // data access layer as given.
            return MvtStockGCDAL.ChargerMvtsStocksGCParContenuId(contenuId, dtMin, dtMax);
        }

        /// <summary>
        /// Récupérer les mouvements de stock par identifiant d'entrée stock
        /// </summary>
        /// <param name="entreeStockId">Identifiant de l'entrée stock à charger</param>
        /// <returns>Mouvement de stock</returns>
        public BusinessResult<MvtStockGC> ChargerMvtStockGCParEntreeStockId(Guid entreeStockId)
        {
            // Returns a single movement for an entry stock id, not a list.
            return MvtStockGCDAL.ChargerMvtStockGCParEntreeStockId(entreeStockId);
        }
    }
}
