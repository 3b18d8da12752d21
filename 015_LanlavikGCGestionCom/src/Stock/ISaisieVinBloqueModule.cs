/*
 * Lookups the blocked-wine entry uses to resolve a Produit, a VinAlc and a FamArt from their ids.
 */
using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieVinBloqueModule
    {
        #region Méthodes
        Produit Produit(Guid produitId);
        VinAlc VinAlc(Guid VinAlcId);
        FamArt FamArt(Guid famArtId);
        #endregion
    }
}
