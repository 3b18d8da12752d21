using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Methodes permettant les conversion de structures avec les objets Conditionnement
    /// </summary>
    public static class ConditionnementTransformation
    {
        /// <summary>
        /// Renvoi un DataContract avec les informations concernant le conditionnement passé en paramètre.
        /// </summary>
        /// <param name="conditionnementATransformer">Le conditionnement à transformer</param>
        /// <returns>Renvoi un ProduitBase avec les informations concernant le conditionnement passé en paramètre</returns>
        public static BusinessResult<ProduitBase> ConditionnementVersProduitBase(Conditionnement conditionnementATransformer)
        {
            BusinessResult<ProduitBase> br = new BusinessResult<ProduitBase>();

            // A new Id is generated on every call, so converting the same packaging twice gives
            // two different products.
            ProduitBase produitDC = new ProduitBase()
            {
                Id = Guid.NewGuid(),

                Code = conditionnementATransformer.Code,
                LibCourt = conditionnementATransformer.LibCourt,

                TypeProduitId = ProduitCst.TypeProduit.CONDITIONNEMENT,

                UniteStockId = StockCst.UniteStockCode.Volume,

                EstInutilisable = false,

            };

            produitDC.ProduitInfos = new ProduitInfos()
            {
                Volume = conditionnementATransformer.Volume,
            };

            // The housed and bag-in-box flags are copied so that capsule checks on the product
            // match the packaging.
            produitDC.ProduitCaracteristique = new ProduitCaracteristique { EstLoge = conditionnementATransformer.Loge, EstBib = conditionnementATransformer.EstBib };

            br.Value = produitDC;

            return br;
        }
    }
}
