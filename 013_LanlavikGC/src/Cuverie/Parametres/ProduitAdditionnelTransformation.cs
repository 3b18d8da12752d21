using System;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Cette classe effectue la transformation d'une entité métier en entité d'interopérabilité.
    /// </summary>
    public static class ProduitAdditionnelTransformation
    {
        /// <summary>
        /// Transforme une entité métier "ProduitAdditionnel" en entité métier "ProduitBase".
        /// </summary>
        /// <param name="produitAdditionnel">Entité métier "ProduitAdditionnel".</param>
        /// <param name="condiVRacId"> Identifiant de la condi VRAC</param>
        /// <returns>Entité métier "ProduitBase".</returns>
        public static ProduitBase ProduitAdditionnelVersProduitBase(PdtAdditionnel produitAdditionnel, Guid condiVRacId)
        {

            // The additive keeps its own Id, so the sales product and the additive share one
            // identifier, and it is always created visible.
            ProduitBase produitBase = new ProduitBase()
            {
                Code = produitAdditionnel.Code,
                EstInutilisable = produitAdditionnel.Inutilisable,
                Id = produitAdditionnel.Id,
                LibCourt = produitAdditionnel.Libelle,
                TypeProduitId = ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL,
                UniteStockId = produitAdditionnel.UniteStockId,
                EstVisible=true
             };

            produitBase.ProduitCaracteristique = new ProduitCaracteristique();
            produitBase.ProduitCaracteristique.FamilleId = produitAdditionnel.FamilleProduitId;
            //Si produit en vrac, affection condi Vrac par défaut
            if (produitAdditionnel.UniteStockId == StockCst.UniteStockCode.Volume)
            {
                // Only volume-managed products get the default bulk packaging; products in
                // kilograms leave CondiId unset.
                produitBase.ProduitCaracteristique.CondiId = condiVRacId;
            }

            // Settings paramétrage stock
            produitBase.ProduitParamStockEtLot = new ProduitParamStockEtLot() { IndicationLot = true};

            // Lot indication is always on; stock by lot is switched on only for stock-managed
            // products and never explicitly switched off.
            if (produitAdditionnel.GestionStock)
            {
                produitBase.ProduitParamStockEtLot.GestionStockLot = true;
            }

            produitBase.ProduitComplementeInterop = new ProduitComplementInterop()
            {
                SeuilAlerte = produitAdditionnel.SeuilAlerteStock.HasValue ? produitAdditionnel.SeuilAlerteStock.Value : 0,
                LibLong = produitBase.LibCourt
            };

            return produitBase;
        }
       
        

    }
}
