using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Service client des produits additionnels de la cuverie (sucre, liqueurs, acides...) : la liste est chargée une
    /// fois par le service IProduitAdditionnelService et gardée en cache ; une liste filtrée est demandée au service.
    /// </summary>
    public class ProduitAdditionnelUIService : UIServiceListeCacheBase<ProduitAdditionnelUIService, Guid, PdtAdditionnel>
    {
        private static readonly CacheDescription<Guid, PdtAdditionnel> _produitAdditionnelCacheDescription =
            new CacheDescription<Guid, PdtAdditionnel>(ObjectScope.Application);

        protected override CacheDescription<Guid, PdtAdditionnel> GetCacheDescription()
        {
            return _produitAdditionnelCacheDescription;
        }

        protected override BusinessResult<IEnumerable<PdtAdditionnel>> ChargerListe()
        {
            BusinessResult<List<PdtAdditionnel>> resultat = ServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitsAdditionnelsListeSelonFiltre(new PdtAdditionnelLookupFilter());
            BusinessResult<IEnumerable<PdtAdditionnel>> liste = new BusinessResult<IEnumerable<PdtAdditionnel>> { Value = resultat.Value };
            liste.Merge(resultat);
            return liste;
        }

        /// <summary>
        /// Donne les produits additionnels qui répondent au filtre (gestion de stock, type, famille).
        /// </summary>
        public BusinessResult<IEnumerable<PdtAdditionnel>> DonnerListeFiltre(PdtAdditionnelLookupFilter filtre)
        {
            BusinessResult<List<PdtAdditionnel>> resultat = ServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitsAdditionnelsListeSelonFiltre(filtre ?? new PdtAdditionnelLookupFilter());
            BusinessResult<IEnumerable<PdtAdditionnel>> liste = new BusinessResult<IEnumerable<PdtAdditionnel>> { Value = resultat.Value };
            liste.Merge(resultat);
            return liste;
        }
    }
}
