using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe représentant le fournisseur de donnée nécessaire au calcul des mouvements comptables
    /// lors de mouvements divers mouvement avec un mouvement comptable matières.
    /// </summary>
    public class FournisseurMvtDiversMvtComptaMat : FournisseurMvtDiversMvt
    {
        /// <summary>
        /// Built from an existing provider so that all its data is carried over before the product
        /// lookup is overridden.
        /// </summary>
        public FournisseurMvtDiversMvtComptaMat(FournisseurMvtDiversMvt fournisseur)
        {
            // Deep copy, so later changes to returned products do not alter the source provider's
            // objects.
            CloneableManager.DeepCopy(fournisseur, this);
        }

        /// <summary>
        /// Returns the product to post, re-mapped to a derived-product category when it is an
        /// additional product of type Raisonnement or Retombe.
        /// </summary>
        public override Produit ProduitUtilise(Guid? produitId)
        {
            Produit result = base.ProduitUtilise(produitId);

            // => on ne mouvemente pas les PRODUITS_DERIVES
            // => mais les PRODUITS_ADDITIONNELS que l'on transforme en produit dérivé de raisonnement et de retombé.
            if (result != null)
            {
                PdtAdditionnel produitAdditionnel = PdtAdditionnelUtilise(result.Id);
                if (produitAdditionnel != null)
                {
                    // Other additional-product types fall through and keep the product's original
                    // ids.
                    switch (produitAdditionnel.TypePdtAdditionnel)
                    {
                        case TypePdtAdditionnelEnum.Raisonnement:
                            // This changes the Produit instance returned by the base lookup, so
                            // any other holder of that instance sees the new category as well.
                            result.ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.RaisonnementAchatVente);
                            result.TypeProduitId = ParametreCst.TypeProduit.ProduitDerive;
                            break;
                        case TypePdtAdditionnelEnum.Retombe:
                            result.ProduitDeriveId = EnumHelper.GetDataValue(ParametreCst.ProduitDerive.Retombé);
                            result.TypeProduitId = ParametreCst.TypeProduit.ProduitDerive;
                            break;
                    }
                }
            }

            return result;
        }
    }
}
