using System;
using Lanlavik.Replication;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

using Lanlavik.ServiceModel;
using Lanlavik.Remoting;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Security;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.GC.Rules.Security;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Gives access to the stock caches. Every property asks InstanceFor with the default
    /// description of its service, so the same description returns the same instance within its
    /// scope.
    /// </summary>
    public class StockDataProvider : DataProviderGCBase<StockDataProvider, StockRequetesCache>
    {
        #region UIService

        /// <summary>
        /// Retourne un service de cache de cuvée
        /// </summary>
        public CuveeUIService CuveeUIService
        {
            get
            {
                return InstanceFor<CuveeUIService>(UIAncServiceCacheBase<CuveeUIService, Guid, Cuvee>.DefaultDescription);
            }
        }
        /// <summary>
        /// Retourne un service de cache d'entreprise facturante
        /// </summary>
        public EntrepriseFacturanteUIService EntrepriseFacturanteUIService
        {
            get
            {
                return InstanceFor<EntrepriseFacturanteUIService>(UIAncServiceCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>.DefaultDescription);
            }
        }
        /// <summary>
        /// Retourne le service de cache d'unites de stock
        /// </summary>
        public UniteStockUIService UniteStockUIService
        {
            get
            {
                return InstanceFor<UniteStockUIService>(UIAncServiceCacheBase<UniteStockUIService, string, UniteStock>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des natures de mouvements de stock
        /// </summary>
        public MvtStockNatureUIService MvtStockNatureUIService
        {
            get
            {
                return InstanceFor<MvtStockNatureUIService>(UIAncServiceCacheBase<MvtStockNatureUIService, string, MvtStockNature>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache de parametre stock
        /// </summary>
        public ParamStockUIService ParamStockUIService
        {
            get
            {
                // Stock parameters are a single entity, so they use the entity cache base
                // description rather than the list one.
                return InstanceFor<ParamStockUIService>(UIServiceEntityCacheBase<ParamStockUIService, Guid, ParamStock>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des depots
        /// </summary>
        public DepotUIService DepotUIService
        {
            get
            {
                return InstanceFor<DepotUIService>(UIAncServiceCacheBase<DepotUIService, Guid, Depot>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des Sociétés de depots
        /// </summary>
        public DepotSocieteUIService DepotSocieteUIService
        {
            get
            {
                // Depots per company are keyed by a composite entity key instead of a single id.
                return InstanceFor<DepotSocieteUIService>(UIAncServiceCacheBase<DepotSocieteUIService, EntityKey, DepotSociete>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service  de cache des Emplacements
        /// </summary>
        public EmplacementUIService EmplacementUIService
        {
            get
            {
                return InstanceFor<EmplacementUIService>(UIAncServiceCacheBase<EmplacementUIService, Guid, Emplacement>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des Emplacements par défaut des depots d'une société
        /// </summary>
        public EmplacementDepotDefautUIService EmplacementDepotDefautUIService
        {
            get
            {
                // Default locations of the depots of one company, kept apart from the plain
                // location cache.
                return InstanceFor<EmplacementDepotDefautUIService>(UIAncServiceCacheBase<EmplacementDepotDefautUIService, Guid, EmplacementDepotDefaut>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des vins bloqués par produit
        /// </summary>
        public VinBloquePdtUIService VinBloquePdtUIService
        {
            get
            {
                return InstanceFor<VinBloquePdtUIService>(UIAncServiceCacheBase<VinBloquePdtUIService, Guid, VinBloquePdt>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des vins bloqués
        /// </summary>
        public VinBloqueUIService VinBloqueUIService
        {
            get
            {
                return InstanceFor<VinBloqueUIService>(UIAncServiceCacheBase<VinBloqueUIService, Guid, VinBloque>.DefaultDescription);
            }
        }

        public NotionCuveeUIService NotionCuveeUIService
        {
            get
            {
                return InstanceFor<NotionCuveeUIService>(UIAncServiceCacheBase<NotionCuveeUIService, string, NotionCuvee>.DefaultDescription);
            }
        }

        public AppositionModeUIService AppositionModeUIService
        {
            get
            {
                return InstanceFor<AppositionModeUIService>(UIAncServiceCacheBase<AppositionModeUIService, string, AppositionMode>.DefaultDescription);
            }
        }

        public ParamImpressionAvanceeStockUIService ParamImpressionAvanceeStockUIService
        {
            get
            {
                return InstanceFor<ParamImpressionAvanceeStockUIService>(UIAncServiceCacheBase<ParamImpressionAvanceeStockUIService, Guid, ParamImpressionAvanceeStock>.DefaultDescription);
            }
        }

        public SiteSocieUIService SiteSocieUIService
        {
            get
            {
                return InstanceFor<SiteSocieUIService>(UIAncServiceCacheBase<SiteSocieUIService, EntityKey, SiteSocie>.DefaultDescription);
            }
        }

        /// <summary>
        /// Charge le cache des requêtes
        /// </summary>
        protected override void ChargerRequetesCache(StockRequetesCache requetesCache, out BusinessResult br)
        {
            br = new BusinessResult();
        }

        /// <summary>
        /// Methode qui regarde si des données manquent dans le dataprovider
        /// </summary>
        protected override bool RechercherDonneesManquantes(StockRequetesCache requetesCache)
        {
            return false;
        }


        public SiteUIService SiteUIService
        {
            get
            {
                // The site type is written with its full namespace to tell it apart from another
                // type of the same name.
                return InstanceFor<SiteUIService>(UIAncServiceCacheBase<SiteUIService, Guid, Lanlavik.GC.GestionCom.TPV.Site>.DefaultDescription);
            }
        }

        /// <summary>
        /// Retourne le service de cache des taux référentiels BVD et lies de dégorgement
        /// </summary>
        public TauxReferentielBVDLiesDegorgementUIService TauxReferentielBVDLiesDegorgementUIService
        {
            get
            {
                // Rates are keyed by date, so there is at most one reference entry per date.
                return InstanceFor<TauxReferentielBVDLiesDegorgementUIService>(UIAncServiceCacheBase<TauxReferentielBVDLiesDegorgementUIService, DateTime, DegorgementTauxBVDLiesReferentiel>.DefaultDescription);
            }
        }
        #endregion
    }
}
