using Lanlavik.GC.GestionCom.Produits;
using System;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Cette classe effectue la transformation d'une entité métier en entité d'interopérabilité.
    /// </summary>
    public static class ProduitEntretienTransformation
    {
        /// <summary>
        /// Transforme une entité métier "ProduitEntretien" en entité métier "ProduitBase".
        /// </summary>
        /// <param name="produitEntretien">Entité métier "ProduitEntretien".</param>
        /// <returns>Entité métier "ProduitBase".</returns>
        public static ProduitBase ProduitEntretienVersProduitBase(ProduitEntretien produitEntretien)
        {
            // The sales product reuses the cleaning product's Id and is always created visible;
            // there is no bulk-packaging default, unlike additives.
            ProduitBase produitBase = new ProduitBase()
            {
                Code = produitEntretien.Code,
                EstInutilisable = produitEntretien.Inutilisable,
                Id = produitEntretien.Id,
                LibCourt = produitEntretien.Libelle,
                TypeProduitId = ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN,
                UniteStockId = produitEntretien.UniteStockId,
                EstVisible=true
             };

            // Settings paramétrage stock
            produitBase.ProduitParamStockEtLot = new ProduitParamStockEtLot() { IndicationLot = true};

            if (produitEntretien.GestionStock)
            {
                produitBase.ProduitParamStockEtLot.GestionStockLot = true;
            }
           
            // Alerte stock
            produitBase.ProduitComplementeInterop = new ProduitComplementInterop()
            {
                SeuilAlerte = produitEntretien.SeuilAlerteStock.HasValue ? produitEntretien.SeuilAlerteStock.Value : 0,
                LibLong = produitBase.LibCourt
            };

            return produitBase;
        }
    }
}
