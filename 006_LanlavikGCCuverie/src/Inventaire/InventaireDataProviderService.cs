/*
 * Rebuilds an inventory request cache: for each requested day-contents entry it reads the
 * container id and date from the entry's technical key and fills a new entry with that container's
 * contents for that day, loaded through InventaireDAL. Entries are added to the returned cache in
 * request order. The first failed load stops the loop, so the returned cache holds only the
 * entries loaded before the failure, and br carries the error.
 */
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Entities;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public class InventaireDataProviderService : ServiceBase, IInventaireDataProviderService
    {
        public Lanlavik.GC.Cuverie.Inventaire.InventaireRequetesCache Charger(InventaireRequetesCache requetesCacheACharger, out BusinessResult br)
        {
            // br is always a fresh result. The DAL writes its errors into it, so the caller must
            // check it before trusting the returned cache.
            br = new BusinessResult();
            InventaireRequetesCache inventaireRequetesCache = new InventaireRequetesCache();
            // The level of detail is fixed here. Every entry is loaded with product, geographic
            // context and vintage, and with container type and storage place, whatever the caller
            // would want.
            ContenuListeInfosAChargerEnum contenuListeInfosACharger = ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime;
            ContenantListeInfosAChargerEnum contenantListeInfosACharger = ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockage;

            foreach (ContenusDuJourRequeteCache contenusDuJourRequeteCache in requetesCacheACharger.ContenusDuJourRequetesCache)
            {
                ContenusDuJourRequeteCache contenusDuJourRequeteCacheInventaire = new ContenusDuJourRequeteCache();
                // The same key object is reused on the new entry, so both the request and the
                // result point at one dictionary.
                contenusDuJourRequeteCacheInventaire.CleTechnique = contenusDuJourRequeteCache.CleTechnique;
                // The key must hold "ContenantId" as a Guid and "Date" as a DateTime. A missing
                // key or a value of another type throws here instead of being reported through br.
                contenusDuJourRequeteCacheInventaire.Entite = new ContenusDuJour
                {
                    ContenantId = (System.Guid)contenusDuJourRequeteCache.CleTechnique["ContenantId"],
                    Date = (System.DateTime)contenusDuJourRequeteCache.CleTechnique["Date"]
                };

                contenusDuJourRequeteCacheInventaire.Entite.ListeContenusDuJour.AddRange(InventaireDAL.ChargerContenusListesDuJourPourUnContenant(
                    contenusDuJourRequeteCacheInventaire.Entite.ContenantId, contenusDuJourRequeteCacheInventaire.Entite.Date, contenuListeInfosACharger, contenantListeInfosACharger, br));
                // On failure the current entry is never added. Entries after it are not attempted.
                if (!br.IsSuccess)
                    break;

                inventaireRequetesCache.ContenusDuJourRequetesCache.Add(contenusDuJourRequeteCacheInventaire);
            }

            return inventaireRequetesCache;
        }
    }
}
