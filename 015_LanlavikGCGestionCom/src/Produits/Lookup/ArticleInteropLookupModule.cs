// Missing from the first commit, written from its callers (the mixing entry's gift product, the purchase of other items):
// the lookup of the products whose list is the native side's item list (ArticleInteropServiceProxy.OuvrirListeArticles),
// opened with the callers' filter (ArticleInteropListeLookupFilter); the product is read by the client's product service
// (ProduitUIService), by its Id or by its code.
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class ArticleInteropLookupModule : ExternalLookupModule<ArticleInteropLookupModule, Produit, Guid, ArticleInteropListeLookupFilter>
    {
        protected override string EntityToText(Produit entity)
        {
            return entity.Code;
        }

        protected override Produit KeyToEntity(Guid key)
        {
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }
            BusinessResult res;
            Produit produit = InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(key, out res);
            ThrowBusinessResult(res);
            return produit;
        }

        protected override Produit TextToEntity(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElementParCode(text);
        }

        protected override bool Show()
        {
            ArticleInteropListeLookupFilter filtre = Entity.Params ?? new ArticleInteropListeLookupFilter();
            BusinessResult res;
            Article article = ArticleInteropServiceProxy.Instance.OuvrirListeArticles(Guid.Empty, filtre.TypeListe, filtre.TypeFamArt, filtre.ArticleDisponnibleTPV, out res);
            ThrowBusinessResult(res);
            // aucun article : l'utilisateur n'a rien choisi
            if (article == null || GuidHelper.IsNullOrEmpty(article.ProduitId))
            {
                return false;
            }
            AddSelection(article.ProduitId);
            return true;
        }
    }
}
