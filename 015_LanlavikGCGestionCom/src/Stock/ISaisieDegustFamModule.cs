/*
 * Gives the DegustFam entry screen the current item's depot and company ids, plus lookups of a
 * Conditionnement by optional id and a VinAlc by product id.
 */
using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieDegustFamModule
    {
        #region Propriétés
        Guid CurrentItemDepotId { get; }
        Guid CurrentItemSocieteId { get; }
        #endregion
        #region Méthodes

        Conditionnement Condi(Guid? condiId);
        VinAlc VinAlcParProduitId(Guid ProduitId);
        #endregion
    }
}
