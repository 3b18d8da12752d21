// GC's own code, written from its callers (the consumption views NomencConsoView and NomencConsoLigneView, the
// bottling module): the product of a supply of a consumption line, and its wine or alcohol family.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoFournitureView
    {
        /// <summary>The supply's product (none while no product is entered).</summary>
        public Produit Produit
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(ProduitId) || Module == null)
                {
                    return null;
                }
                BusinessResult businessResult;
                Produit produit = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(ProduitId, out businessResult);
                ThrowBusinessResult(businessResult);
                return produit;
            }
        }

        /// <summary>The wine or alcohol family of the supply's product, when the product is a wine or alcohol.</summary>
        public VinAlc VinAlc
        {
            get
            {
                Produit produit = Produit;
                // a wine or alcohol is a bulk product or a saleable one whose family is a wine or alcohol
                if (produit == null || !produit.FamPdtId.HasValue
                    || !(ProduitRules.EstProduitVinAlcoolVrac(produit) || produit.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE))
                {
                    return null;
                }
                BusinessResult businessResult;
                VinAlc vinAlc = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(produit.FamPdtId.Value, out businessResult);
                ThrowBusinessResult(businessResult);
                return vinAlc;
            }
        }

        /// <summary>The supply is a bottled (not bulk) wine or alcohol.</summary>
        [DependOn("ProduitId")]
        public bool VinAlcSelectionne
        {
            get { return !VinAlcVracSelectionne && VinAlc != null; }
        }

        /// <summary>The supply is a bulk wine or alcohol.</summary>
        [DependOn("ProduitId")]
        public bool VinAlcVracSelectionne
        {
            get { return ProduitRules.EstProduitVinAlcoolVrac(Produit); }
        }
    }
}
