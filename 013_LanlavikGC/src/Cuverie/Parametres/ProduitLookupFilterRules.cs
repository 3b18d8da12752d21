/*
 * Narrows a sequence of products to those matching a lookup filter and returns them as a list.
 * Type exclusions are chained first, then type inclusions, then a family restriction, each as
 * another deferred Where.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public static class ProduitLookupFilterRules
    {
        /// <summary>
        /// Retire les produits qui n'ont pas le bon type ou qui n'ont pas la bonne famille
        /// </summary>
        /// <param name="listeProduits">Produits à traiter.</param>
        /// <param name="filtre">Le filtre du lookup</param>
        /// <returns>Liste des produits après filtre</returns>
        public static List<Produit> FiltrerListeProduits(IEnumerable<Produit> listeProduits, ProduitLookupFilter filtre)
        {
            // Inclusion types combine as OR: a product passes if its type matches any flagged one.
            List<string> listeFiltres = new List<string>();
            List<string> listeFiltreExclusion = new List<string>();
            
            if (filtre.MasquerRaisins)
            {
                listeFiltreExclusion.Add(CuverieCst.TypeProduit.RAIS);
            }
            if (filtre.FiltrerSurLiqueurExpedition)
            {
                listeFiltres.Add(CuverieCst.TypeProduit.LIQR);
            }
            if(filtre.FiltrerSurLiqueurDeChaptalisation)
            {
                listeFiltres.Add(CuverieCst.TypeProduit.LIQCH);
            }
            if(filtre.FiltrerSurLiqueurDeTirage)
            {
                listeFiltres.Add(CuverieCst.TypeProduit.LIQTI);
            }
            if(filtre.FiltrerSurLies)
            {
                listeFiltres.Add(CuverieCst.TypeProduit.LIES);
            }
            if(filtre.FiltrerSurBVD)
            {
                listeFiltres.Add(CuverieCst.TypeProduit.BVD);
            }
            
            // An empty list adds no condition, so with no flag set every type passes.
            if(listeFiltreExclusion.Any())
            {
                listeProduits = listeProduits.Where(produit => !listeFiltreExclusion.Contains(produit.TypeProduitId));
            }

            // For example, with only FiltrerSurLies and FiltrerSurBVD set, a LIES product is kept
            // and a VIN product is dropped.
            if (listeFiltres.Any())
            {
                listeProduits = listeProduits.Where(produit => listeFiltres.Contains(produit.TypeProduitId));
            }

            if (filtre.ListeVinAlcId.IsNotNullOrEmpty())
            {
                // Once a family list is given, products without a family are dropped.
                listeProduits = listeProduits.Where(produit => produit.FamPdtId.HasValue && filtre.ListeVinAlcId.Contains(produit.FamPdtId.Value));
            }

            // ToList runs the whole deferred chain once, here, over the source sequence.
            return listeProduits.ToList();
        }
    }
}
