// Missing from the first commit, written from its callers (part 015's stock entries: unbottling, losses, tasting, contract
// work, purchases, which key it with EntityKey.Create(new ContenusDuJour { ContenantId, Date })): the client cache of a
// container's contents on a day, each loaded on first request from the Cuverie service IInventaireService (part 010,
// hosted by the GC server start) at the detail levels the server's inventory requests use (InventaireDataProviderService).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>Les contenus d'un contenant à une date, par clé (ContenantId, Date).</summary>
    public class ContenusDuJourUIService : UIServiceCacheBase<ContenusDuJourUIService, EntityKey, ContenusDuJour>
    {
        private static readonly CacheDescription<EntityKey, ContenusDuJour> _contenusDuJourCacheDescription = new CacheDescription<EntityKey, ContenusDuJour>(ObjectScope.Session);

        protected override CacheDescription<EntityKey, ContenusDuJour> GetCacheDescription()
        {
            return _contenusDuJourCacheDescription;
        }

        protected override ContenusDuJour ChargerElement(EntityKey key, out BusinessResult br)
        {
            var contenusDuJour = new ContenusDuJour { ContenantId = (Guid)key["ContenantId"], Date = (DateTime)key["Date"] };
            var contenus = ServiceProviderHelper<IInventaireService>.Instance.ChargerContenusListesDuJourPourUnContenant(contenusDuJour.ContenantId, contenusDuJour.Date,
                ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime, ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockage, out br);
            if (!br.IsSuccess)
            {
                return null;
            }
            if (contenus != null)
            {
                contenusDuJour.ListeContenusDuJour.AddRange(contenus);
            }
            return contenusDuJour;
        }
    }
}
