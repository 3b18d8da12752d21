// GC's own: what the bottling additional-product rules (MisesBtProduitAdditionnelRules) read through their caller.
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IMisesBtProduitAdditionnelRulesDataProvider
    {
        BusinessResult<Produit> DonnerProduit(Guid produitId);
        BusinessResult<Guid?> DonnerDepotDefautOeno(Guid entrepriseFacturanteId);
        BusinessResult<Article> DonnerArticle(Guid produitId);
        BusinessResult<Stock> DonnerStock(MisesBtProduitAdditionnel produit, Guid? entrepriseId);
    }
}
