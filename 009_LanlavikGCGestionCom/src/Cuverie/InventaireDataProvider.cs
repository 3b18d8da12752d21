// Missing from the first commit, written from its callers (part 015's stock views: the product-in-stock view turns the
// contents chosen into their containers): the client data provider of the cellar inventory, giving the session's
// caches of containers and contents, the contents loaded by id from the Cuverie service IInventaireService (part 010).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>Les caches de l'inventaire de la cuverie : contenants et contenus.</summary>
    public class InventaireDataProvider
    {
        public static readonly ObjectDescription<InventaireDataProvider> DefaultDescription = new ObjectDescription<InventaireDataProvider>(ObjectScope.Session);

        public ListeContenantsUIService ListeContenantsUIService
        {
            get { return ObjectContext.Resolve(ListeContenantsUIService.DefaultDescription); }
        }

        public ListeContenusUIService ListeContenusUIService
        {
            get { return ObjectContext.Resolve(ListeContenusUIService.DefaultDescription); }
        }

        public ContenusDuJourUIService ContenusDuJourUIService
        {
            get { return ObjectContext.Resolve(ContenusDuJourUIService.DefaultDescription); }
        }
    }

    /// <summary>Les contenus de la cuverie déjà lus pendant la session, par id, tels qu'ils sont aujourd'hui.</summary>
    public partial class ListeContenusUIService
    {
        public static readonly ObjectDescription<ListeContenusUIService> DefaultDescription = new ObjectDescription<ListeContenusUIService>(ObjectScope.Session);

        /// <summary>The session's cache of the contents read (emptied by CacheHelper.ClearAllCache or InvaliderListe).</summary>
        public static readonly CacheDescription<Guid, ContenuListe> ListeContenusCacheDescription = new CacheDescription<Guid, ContenuListe>(ObjectScope.Session);

        private Cache<Guid, ContenuListe> _contenus { get { return ObjectContext.Resolve(ListeContenusCacheDescription); } }

        public ContenuListe DonnerElement(Guid contenuId, out BusinessResult br)
        {
            BusinessResult<ContenuListe> resultat = DonnerElement(contenuId);
            br = resultat;
            return resultat.Value;
        }

        public BusinessResult<ContenuListe> DonnerElement(Guid contenuId)
        {
            var resultat = new BusinessResult<ContenuListe>();
            ContenuListe contenu;
            if (!_contenus.TryGetByTechnicalKey(contenuId, out contenu))
            {
                BusinessResult br;
                contenu = ServiceProviderHelper<IInventaireService>.Instance.ChargerContenuListe(contenuId, null, null, DateTime.Today,
                    ContenuListeInfosAChargerEnum.Infos, ContenantListeInfosAChargerEnum.Code, out br);
                resultat.Merge(br);
                if (resultat.IsSuccess && contenu != null)
                {
                    _contenus.Add(contenuId, contenu);
                }
            }
            resultat.Value = contenu;
            return resultat;
        }
    }
}
