/*
 * Business rules over document lines: totals of quantities for a stock unit, totals of amounts for
 * a billing mode, selection of the lines that qualify for a quantity discount, flattening of a
 * document's line collections, and the distinct client ids of a set of documents. The discount
 * selection is the most involved part. DonnerDocDetailsProduitsRemisables first splits the lines
 * into zeroed deep copies of composite-product lines, keyed by line number, and a list of the
 * other lines. DonnerDocumentDetailsRemisablesQuantitativement then adds each component's
 * quantities and amounts into its parent's copy and keeps the other priced, discountable lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Documents
{
    public static class DocumentBaseRules
    {
        /// <summary>
        /// Donner la somme des quantités des lignes de document pour une uniteStockCode
        /// </summary>
        /// <param name="listeDocumentDetailBases"></param>
        /// <param name="uniteStockCode"></param>
        /// <returns></returns>
        public static double DonnerSommeQuantiteDocumentDetailLignesPourUniteStock(IEnumerable<DocumentDetailBase> listeDocumentDetailBases, string uniteStockCode)
        {
            // Only lines of type Ligne with DocumentDetailInformation loaded and a nonzero
            // QuantiteUnitaire are counted. An unrecognised unit code adds nothing, so the sum
            // stays 0.
            double somme = 0;

            #region FinTraitement

            foreach (DocumentDetailBase DocLigne in listeDocumentDetailBases)
            {
                if (DocLigne.TypeLigne == DocumentCst.TypeDocumentDetailEnum.Ligne
                    && DocLigne.DocumentDetailInformation != null
                    && DocLigne.DocumentDetailInformation.QuantiteUnitaire != 0)
                {
                    // The unit code is compared case-insensitively and re-tested for every line,
                    // so all lines are summed in the same unit.
                    if (String.Equals(uniteStockCode, StockCst.UniteStockCode.Colis, StringComparison.OrdinalIgnoreCase))
                    {
                        somme += Convert.ToDouble(DocLigne.DocumentDetailInformation.NbColis);
                    }
                    else if (String.Equals(uniteStockCode, StockCst.UniteStockCode.KG, StringComparison.OrdinalIgnoreCase))
                    {
                        somme += DocLigne.DocumentDetailInformation.PoidsNet;
                    }
                    else if (String.Equals(uniteStockCode, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase))
                    {
                        // A line without a volume adds nothing instead of failing.
                        if (DocLigne.DocumentDetailInformation.Volume != null)
                            somme += Convert.ToDouble(DocLigne.DocumentDetailInformation.Volume.Value);
                    }
                    else if (String.Equals(uniteStockCode, StockCst.UniteStockCode.Equivalent75, StringComparison.OrdinalIgnoreCase))
                    {
                        // The volume is expressed in 0.75 units, so a volume of 1.5 counts as 2.
                        if (DocLigne.DocumentDetailInformation.Volume != null)
                            somme += Convert.ToDouble(DocLigne.DocumentDetailInformation.Volume.Value)/0.75;
                    }
                    else if (String.Equals(uniteStockCode, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                    {
                        somme += DocLigne.DocumentDetailInformation.Quantite;
                    }
                    else if (String.Equals(uniteStockCode, StockCst.UniteStockCode.Quantite2, StringComparison.OrdinalIgnoreCase))
                    {
                        somme += DocLigne.DocumentDetailInformation.Quantite2;
                    }
                }
            }

            #endregion

            return somme;
        }


        /// <summary>
        /// Donner la somme des montants des lignes de document pour un mode de facturation
        /// </summary>
        /// <param name="listeDocumentDetailBases"></param>
        /// <param name="modeFacturation"></param>
        /// <returns></returns>
        public static decimal DonnerSommeMontantDocumentDetailLignesPourModeFacturation(IEnumerable<DocumentDetailBase> listeDocumentDetailBases, DocumentCst.TypeFacturationEnum modeFacturation)
        {
            // Only lines of type Ligne that carry a DocumentDetailSynthese contribute to the
            // total.
            decimal montantTotal = decimal.Zero;

            #region FinTraitement

            foreach (DocumentDetailBase docLigne in listeDocumentDetailBases)
            {
                if (docLigne.TypeLigne == DocumentCst.TypeDocumentDetailEnum.Ligne
                    && docLigne.DocumentDetailSynthese != null)
                {
                    // None or an unknown mode adds nothing, so the total stays zero.
                    switch (modeFacturation)
                    {
                        case DocumentCst.TypeFacturationEnum.None:
                            break;
                        case DocumentCst.TypeFacturationEnum.HT:
                            montantTotal += docLigne.DocumentDetailSynthese.MontantHT;
                            break;
                        case DocumentCst.TypeFacturationEnum.TTC:
                            montantTotal += docLigne.DocumentDetailSynthese.MontantTTC;
                            break;
                        default:
                            break;
                    }
                }
            }

            #endregion

            return montantTotal;
        }


        /// <summary>
        /// Donner les lignes de document remisables quantitativement
        /// </summary>
        /// <param name="listeDocumentDetailBases"></param>
        /// <param name="listeProduitBases"></param>
        /// <returns></returns>
        public static List<DocumentDetailBase> DonnerDocumentDetailsRemisablesQuantitativement(IEnumerable<DocumentDetailBase> listeDocumentDetailBases, Dictionary<Guid, ProduitBase> listeProduitBases)
        {
            /***************************************************************************
             * Les composants des palettes standards
             * doivent être regroupés au sein d'une nouvelle ligne agrégés.
             * La ligne de la palette doit aussi être dupliquée.
             ***************************************************************************/

            Requires.NotNull(listeProduitBases, nameof(listeProduitBases));
            // Receives the discountable lines that are not composites, in input order; the
            // composite aggregates are appended after the loop.
            List<DocumentDetailBase> listeDocLigneRemisablesQuantitativement = new List<DocumentDetailBase>();
            Dictionary<int, DocumentDetailBase> docDetailsProduitsComposesRemisables;
            List<DocumentDetailBase> docDetailSansProduitsComposes; //DocDetails sans palettes standards
            // Lines whose product is null or absent from listeProduitBases land in neither output,
            // so they can never appear in the result.
            DonnerDocDetailsProduitsRemisables(listeDocumentDetailBases, listeProduitBases, out docDetailsProduitsComposesRemisables, out docDetailSansProduitsComposes);

            #region Agrégation des composants palettes
            foreach (DocumentDetailBase docLigne in docDetailSansProduitsComposes)
            {
                // A line with a nonzero parent number is treated as a component. It is merged into
                // its parent's copy when the parent is a composite, and otherwise dropped. Either
                // way it never reaches the else branch, so a component is never returned on its
                // own.
                if (docLigne.DocumentDetailInformation != null && docLigne.DocumentDetailInformation.NrLigneParent != null && docLigne.DocumentDetailInformation.NrLigneParent != 0)
                {
                    if (docDetailsProduitsComposesRemisables.ContainsKey(docLigne.DocumentDetailInformation.NrLigneParent.Value))
                    {
                        DocumentDetailBase docDetailProduitCompose = docDetailsProduitsComposesRemisables[docLigne.DocumentDetailInformation.NrLigneParent.Value];
                        // Every parent in the dictionary passed the ContainsKey check during the
                        // split, so this lookup finds its product.
                        ProduitBase produitLigne = listeProduitBases[docDetailProduitCompose.Produit.ProduitId];
                        if (String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.PALETTE_STANDARD, StringComparison.Ordinal)
                            || String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.Ordinal))
                        {
                            //--------------------------------------------- Remise composant palette
                            docDetailProduitCompose.DocumentDetailInformation.PoidsNet += docLigne.DocumentDetailInformation.PoidsNet;
                            // A component with no volume counts as 0, and the parent copy's volume
                            // starts at 0 after the split.
                            docDetailProduitCompose.DocumentDetailInformation.Volume = docDetailProduitCompose.DocumentDetailInformation.Volume + (docLigne.DocumentDetailInformation.Volume ?? 0);
                            docDetailProduitCompose.DocumentDetailInformation.Quantite += docLigne.DocumentDetailInformation.Quantite;
                            docDetailProduitCompose.DocumentDetailInformation.Quantite2 += docLigne.DocumentDetailInformation.Quantite2;
                            docDetailProduitCompose.DocumentDetailInformation.QuantiteUnitaire += docLigne.DocumentDetailInformation.QuantiteUnitaire;
                            // The component's DocumentDetailSynthese is dereferenced without a
                            // null check.
                            docDetailProduitCompose.DocumentDetailSynthese.MontantHT += docLigne.DocumentDetailSynthese.MontantHT;
                            docDetailProduitCompose.DocumentDetailSynthese.MontantTTC += docLigne.DocumentDetailSynthese.MontantTTC;
                            // Pallet copies sum their components' parcel counts, for example
                            // components of 10 and 20 parcels give 30. Composite parcel copies
                            // keep the count they were copied with, because the split does not
                            // zero it for them.
                            if (!String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.Ordinal))
                            {
                                docDetailProduitCompose.DocumentDetailInformation.NbColis += docLigne.DocumentDetailInformation.NbColis;
                            }
                        }
                    }
                }
                else if (docLigne.DocumentDetailInformation != null && docLigne.DocumentDetailInformation.PrixUnitaireHT != decimal.Zero &&
                        docLigne.Produit != null && listeProduitBases.ContainsKey(docLigne.Produit.ProduitId) && listeProduitBases[docLigne.Produit.ProduitId].EstProduitRemisableQuantitativement())
                {
                    // Kept only when the line has a nonzero HT unit price and its product is known
                    // and discountable quantitatively.
                    listeDocLigneRemisablesQuantitativement.Add(docLigne);
                }
            }

            #endregion

            // The aggregated composite lines are appended after the ordinary lines, in the
            // dictionary's enumeration order.
            listeDocLigneRemisablesQuantitativement.AddRange(docDetailsProduitsComposesRemisables.Values);
            return listeDocLigneRemisablesQuantitativement;
        }

        /// <summary>
        /// Récupérer les lignes de documents remisables quantitativement.
        /// </summary>
        /// <param name="listeDocumentDetailBases"></param>
        /// <param name="listeProduitBases"></param>
        /// <param name="docDetailsProduitsComposesRemisables"></param>
        /// <param name="docDetailSansProduitsComposes"></param>
        private static void DonnerDocDetailsProduitsRemisables(IEnumerable<DocumentDetailBase> listeDocumentDetailBases, Dictionary<Guid, ProduitBase> listeProduitBases, out Dictionary<int, DocumentDetailBase> docDetailsProduitsComposesRemisables, out List<DocumentDetailBase> docDetailSansProduitsComposes)
        {
            // Both outputs are created fresh on every call and hold references to the caller's
            // lines, except for the composite copies.
            docDetailsProduitsComposesRemisables = new Dictionary<int, DocumentDetailBase>();
            docDetailSansProduitsComposes = new List<DocumentDetailBase>();
            foreach (DocumentDetailBase DocLigne in listeDocumentDetailBases)
            {
                if (DocLigne.Produit != null && listeProduitBases.ContainsKey(DocLigne.Produit.ProduitId))
                {

                    ProduitBase produitLigne = listeProduitBases[DocLigne.Produit.ProduitId];
                    // Standard pallets are always split off, while composite parcels are split off
                    // only when discountable; a non-discountable composite parcel goes to the
                    // ordinary list.
                    if (String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.PALETTE_STANDARD, StringComparison.Ordinal)
                        || (String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.Ordinal)
                        && produitLigne.EstProduitRemisableQuantitativement())) // Duplication ligne palette + composants à 0 afin de grouper les comp.
                    {
                        // The aggregates accumulate on this copy; its quantities and amounts are
                        // reset so that only the components' values add up.
                        DocumentDetailBase docDetailProduitCompose = CloneableManager.DeepCopy(DocLigne);
                        docDetailProduitCompose.DocumentDetailInformation.PoidsNet = 0.0;
                        docDetailProduitCompose.DocumentDetailInformation.Volume = 0;
                        docDetailProduitCompose.DocumentDetailInformation.Quantite = 0.0;
                        docDetailProduitCompose.DocumentDetailInformation.Quantite2 = 0.0;
                        docDetailProduitCompose.DocumentDetailInformation.QuantiteUnitaire = 0.0;
                        docDetailProduitCompose.DocumentDetailSynthese.MontantHT = decimal.Zero;
                        docDetailProduitCompose.DocumentDetailSynthese.MontantTTC = decimal.Zero;
                        if (!String.Equals(produitLigne.TypeProduitId, ProduitCst.TypeProduit.COLIS_COMPOSE, StringComparison.Ordinal)) // Ignoré dans le cas du colis composé
                            docDetailProduitCompose.DocumentDetailInformation.NbColis = 0;

                        // The key is the line number so that components can find their parent
                        // through NrLigneParent; a repeated NrLigne makes Add throw.
                        docDetailsProduitsComposesRemisables.Add(docDetailProduitCompose.NrLigne, docDetailProduitCompose);
                    }
                    else
                    {
                        docDetailSansProduitsComposes.Add(DocLigne);
                    }
                }
            }
        }

        /// <summary>
        /// Donner tous les DocumentDetails du Document passé en paramètre
        /// </summary>
        /// <param name="unDocument"></param>
        /// <returns></returns>
        public static IEnumerable<DocumentDetailBase> DonnerTousDocumentDetailBase(this DocumentBase unDocument)
        {
            Requires.NotNull(unDocument, nameof(unDocument));
            // Union yields lines, ports, ristournes and consignes in that order, dropping items
            // that are equal by their Equals. Evaluation is deferred until the result is
            // enumerated.
            var listeTousDocumentDetailBase = unDocument.Lignes.Union(unDocument.Ports).Union(unDocument.Ristournes).Union(unDocument.Consignes);
            return listeTousDocumentDetailBase;
        }

        /// <summary>
        /// Donner tous les DocumentDetailBase de la liste de Documents passée en paramètre
        /// </summary>
        /// <param name="lesDocuments"></param>
        /// <returns></returns>
        public static IEnumerable<DocumentDetailBase> DonnerTousDocumentDetailBase(this IEnumerable<DocumentBase> lesDocuments)
        {
            // Null entries are filtered out of each collection here, unlike the single-document
            // overload. The Union chain removes duplicates across every document and is evaluated
            // lazily.
            var listeTousDocumentDetailBase = lesDocuments.SelectMany(item => item.Lignes).Where(item => item != null)
                .Union(lesDocuments.SelectMany(item => item.Ports).Where(item => item != null))
                .Union(lesDocuments.SelectMany(item => item.Ristournes).Where(item => item != null))
                .Union(lesDocuments.SelectMany(item => item.Consignes).Where(item => item != null));
            return listeTousDocumentDetailBase;
        }

        public static IEnumerable<Guid> DonnerListeClientUnique(IEnumerable<DocumentBase> lesDocuments)
        {
            // Grouping by TiersId and keeping each group's first document yields one tiers id per
            // client, in order of first appearance. A document whose DocumentTiers is null throws
            // when the query is enumerated.
            var lesClients = from unDocument in lesDocuments
                             group unDocument by unDocument.DocumentTiers.TiersId into grp
                             select grp.First();
            var listeClients = from leDocument in lesClients
                               select leDocument.DocumentTiers.TiersId;
            return listeClients;
        }



    }
}
