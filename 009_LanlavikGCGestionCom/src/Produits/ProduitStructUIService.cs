/*
 * Builds the product code structure from the code composition loaded through ICompoCodeService and
 * keeps it in a string-keyed, Application-scope list cache. Each composition element, in NrOrdre
 * order, becomes one ProduitStruct. Its Code is the data value of its type. The article element is
 * always present in the result: when the composition lacks it, one is placed first with NrOrdre 0
 * and a label from the enum's resource string. A failed load returns the merged messages with no
 * Value.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitStructUIService : UIServiceListeCacheBase<ProduitStructUIService, string, ProduitStruct>
    {
        //Déclaration de la description du cache
        private static CacheDescription<string, ProduitStruct> _produitStructCacheDescription = new CacheDescription<string, ProduitStruct>(Lanlavik.ComponentModel.ObjectScope.Application);

        //Remplissage de la description du cache
        protected override CacheDescription<string, ProduitStruct> GetCacheDescription()
        {
            return _produitStructCacheDescription;
        }

        protected override BusinessResult<IEnumerable<ProduitStruct>> ChargerListe()
        {
            BusinessResult<IEnumerable<ProduitStruct>> returnBr = new BusinessResult<IEnumerable<ProduitStruct>>();

            List<ProduitStruct> listeRessource = new List<ProduitStruct>();

            BusinessResult br;
            // CompositionCode runs at once and sets br, but OrderBy is deferred, so the sorting
            // only happens in the foreach below.
            IEnumerable<CompoCodeElement> brRes = ServiceProviderHelper<ICompoCodeService>.Instance.CompositionCode(out br).OrderBy(c => c.NrOrdre);
            returnBr.Merge(br);
            // An early return leaves Value unset. Callers get only the merged messages, not a
            // partial list.
            if (!returnBr.IsSuccess)
            {
                return returnBr;
            }

            foreach (CompoCodeElement compoCodeElt in brRes)
            {
                // Code is derived from TypeElt, so two elements of the same type produce the same
                // Code.
                ProduitStruct produitStructElt = new ProduitStruct()
                {
                    Code = compoCodeElt.TypeElt.GetDataValue(),
                    Libelle = compoCodeElt.Libelle,
                    TypeElt = compoCodeElt.TypeElt,
                    NrOrdre = compoCodeElt.NrOrdre
                };

                listeRessource.Add(produitStructElt);
            }

            // Example: elements with NrOrdre 1 and 2 and no CCArticle give the list CCArticle(0),
            // element 1, element 2.
            if (listeRessource.Any(p => p.TypeElt == ProduitCst.CompoCodeNotion.CCArticle) == false)
            {
                var articleStructItem = new ProduitStruct()
                {
                    Code = ProduitCst.CompoCodeNotion.CCArticle.GetDataValue(),
                    Libelle = Lanlavik.Data.EnumHelper.GetResourceString(ProduitCst.CompoCodeNotion.CCArticle),
                    TypeElt = ProduitCst.CompoCodeNotion.CCArticle,
                    NrOrdre = 0
                };
                // Inserting at index 0 keeps the list in NrOrdre order only while the loaded
                // orders are not negative.
                listeRessource.Insert(0, articleStructItem);
            }

            returnBr.Value = listeRessource;

            return returnBr;
        }
    }
}
