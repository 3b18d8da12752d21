using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Mouvement;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Produit;
using Lanlavik.GC.ComptaMat.Stock;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Comptabilite;
using Lanlavik.GC.Common.Rules.Comptabilite;
using Lanlavik.GC.Common.Rules.Stock;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Cuverie.Cuve;
using Lanlavik.GC.Cuverie.Opecuv;
using Lanlavik.GC.Gamma.Localisations;
using Lanlavik.GC.GestionCom.Facturation;
using Lanlavik.GC.GestionCom.Fiscalite;
using Lanlavik.GC.GestionCom.Mouvement;
using Lanlavik.GC.GestionCom.Rules.Mouvement;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Annulation;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Conditionnement;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Creation;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Ordre;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Recap;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Sortie;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Transfert;
using Lanlavik.GC.GestionCom.Rules.Mouvement.Stock.Transformation;
using Lanlavik.GC.Stock;
using IW.Data;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Localisation d'un stock
    /// </summary>
    public class LocalisationStockService : Lanlavik.ServiceModel.ServiceBase, ILocalisationStockService
    {
        /// <summary>
        ///  Méthode qui renvoie un entité ParamRégion à partir de sa clé
        /// </summary>
        /// <param name="SocieteId">Societé</param>
        /// <param name="DepotId">Depot</param>
        /// <param name="gestionErreurs">Gestion XError</param>
        /// <returns>Objet ParamRégion correspondant au Depot et se localisant dans le couvert de celui-ci via l'enregistrement sur le dépot de l'entreprise fiscale " CHAIS "</returns>
        public ParamRegion RenvoyerParamRegion(Guid SocieteId, Guid DepotId, out BusinessResult gestionErreurs)
        {
            // The out parameter must be assigned on every path. When the depot has no tax entity,
            // this empty result is what the caller gets, and the depot lookup errors are dropped.
            gestionErreurs = new BusinessResult();
            ParamRegion paramRegion = null;

            // Récupère l'entreprise fiscal CHAIS de société/depot
            BusinessResult gestionErreurLocal;
            DepotService depotService = new DepotService();
            // A null id means the depot has no tax entity; regional settings are then not
            // searched.
            Guid? entfiscId = depotService.RenvoyerEntrFiscId(SocieteId, DepotId, out gestionErreurLocal);
            if (entfiscId.HasValue)
            {
                Guid entrFisId = entfiscId.Value;

                ParamRegionService paramRegionService = new ParamRegionService();
                // This replaces gestionErreurs with the loader's own result object, so the earlier
                // empty instance is discarded.
                paramRegion = paramRegionService.ChargerParamRegionParEntrFisc(entrFisId, out gestionErreurs);

                // Merging after the load keeps both the loader's errors and the depot lookup
                // errors. Merging before the load would lose the depot errors when gestionErreurs
                // is replaced.
                gestionErreurs.Merge(gestionErreurLocal);
            }

            // An entity with a null or empty Id counts as not found. The caller then gets null,
            // just as when no tax entity exists.
            if (paramRegion == null || string.IsNullOrEmpty(paramRegion.Id))
            {
                return null;
            }

            return paramRegion;
        }
    }
}
