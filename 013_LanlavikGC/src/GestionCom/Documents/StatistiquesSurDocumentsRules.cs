using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Classe statique des règles liés aux documents
    /// </summary>
    public static class StatistiquesSurDocumentsRules
    {

        #region Méthodes
        #region "Compter documents"

        /// <summary>
        /// Ajoute les valeurs au total des statistiques
        /// </summary>
        /// <param name="unDocument">document source </param>
        /// <param name="statTrouve">total statistique </param>
        /// <returns>StatistiquesSurDocuments </returns>
        public static StatistiquesSurDocuments PourChaqueDocumentAjouter(DocumentBase unDocument, StatistiquesSurDocuments statTrouve)
        {
            if (statTrouve != null)
            {
                // Runs only when statTrouve is non-null; a null total is returned unchanged
                // without checking the document.
                Lanlavik.Requires.NotNull(unDocument, "unDocument");

                IEnumerable<DocumentDetailBase> listLigneDocumentDetail = unDocument.DonnerTousDocumentDetailBase();

                statTrouve.NombreDocuments += 1;
                // The summed Volume is nullable and .Value is read directly, so a null sum throws
                // here, while the other totals below are cast instead.
                statTrouve.Volume += listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.Volume).Value;
                statTrouve.PoidsNet += (decimal)listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.PoidsNet);
                statTrouve.PoidsBrut += (decimal)listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.PoidsBrut);
                statTrouve.Quantite += (decimal)listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.Quantite);
                statTrouve.Quantite2 += (decimal)listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.Quantite2);
                // Parcels and HT/TTC amounts come from the document summary rather than the lines,
                // so this can differ from the per-line variant when the summary and lines
                // disagree.
                statTrouve.NombreColis += unDocument.DocumentSynthese.NbColis;
                statTrouve.MontantHT += unDocument.DocumentSynthese.MontantHT;
                statTrouve.MontantTTC += unDocument.DocumentSynthese.MontantTTC;
                statTrouve.QuantiteUnitaire += (decimal)listLigneDocumentDetail.Sum(item => item.DocumentDetailInformation.QuantiteUnitaire);
                // The margin is summed from each line's summary and not from the document summary.
                statTrouve.MontantMarge += listLigneDocumentDetail.Sum(item => item.DocumentDetailSynthese.MontantMarge);
            }

            return statTrouve;
        }

        /// <summary>
        /// Ajoute les valeurs au total des statistiques par ligne de stat
        /// </summary>
        /// <param name="unDocument">document source </param>
        /// <param name="statTrouve">total statistique </param>
        /// <returns>StatistiquesSurDocuments </returns>
        public static StatistiquesSurDocuments PourChaqueDocumentAjouterParLigne(DocumentBase unDocument, StatistiquesSurDocuments statTrouve)
        {
            // Unlike the whole-document variant, unDocument is not checked before use, so a null
            // document fails when its lines are read.
            if (statTrouve != null)
            {
                IEnumerable<DocumentDetailBase> listLigneDocumentDetail = unDocument.DonnerTousDocumentDetailBase();

                statTrouve.NombreDocuments += 1;

                // Each line goes through PourChaqueLigneAjouter, so parcels and amounts come from
                // the lines rather than from the document summary.
                foreach (DocumentDetailBase ligne in listLigneDocumentDetail)
                {
                    statTrouve = PourChaqueLigneAjouter(ligne, statTrouve);
                }
            }

            return statTrouve;
        }

        /// <summary>
        /// Ajoute les valeurs au total des statistiques
        /// </summary>
        /// <param name="uneLigne"> ligne document</param>
        /// <param name="statTrouve">total statistique </param>
        /// <returns>StatistiquesSurDocuments </returns>
        public static StatistiquesSurDocuments PourChaqueLigneAjouter(DocumentDetailBase uneLigne, StatistiquesSurDocuments statTrouve)
        {
            // A null total skips the line entirely and is returned as null.
            if (statTrouve != null)
            {
                Lanlavik.Requires.NotNull(uneLigne, "uneLigne");
                var docInfoGamma = uneLigne.DocumentDetailInformation;

                statTrouve.Volume += docInfoGamma.Volume.GetValueOrDefault();
                statTrouve.PoidsBrut += (decimal)docInfoGamma.PoidsBrut;
                statTrouve.PoidsNet += (decimal)docInfoGamma.PoidsNet;
                statTrouve.Quantite += (decimal)docInfoGamma.Quantite;
                statTrouve.Quantite2 += (decimal)docInfoGamma.Quantite2;
                // Parcels are taken per line here, not from the document summary.
                statTrouve.NombreColis += docInfoGamma.NbColis;
                statTrouve.MontantHT += uneLigne.DocumentDetailSynthese.MontantHT;
                statTrouve.MontantTTC += uneLigne.DocumentDetailSynthese.MontantTTC;
                statTrouve.QuantiteUnitaire += (decimal)docInfoGamma.QuantiteUnitaire;
                statTrouve.MontantMarge += (decimal)uneLigne.DocumentDetailSynthese.MontantMarge;
            }

            return statTrouve;
        }

        #endregion

        #region "Stat"

        /// <summary>
        /// Calcul les stats pour chaque document
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <param name="uneStat">total statistique </param>
        /// <param name="filtreSup">Filtre de recherche sup</param>
        /// <returns>StatistiquesSurDocuments</returns>
        public static StatistiquesSurDocuments PourChaqueStatistiqueCalculer(IEnumerable<DocumentBase> lesDocuments, StatistiquesSurDocuments uneStat, StatistiquesSurDocumentsFiltre filtreSup)
        {
            Lanlavik.Requires.NotNull(uneStat, "uneStat");
            // The counts are added to the existing values rather than replacing them, so calling
            // this twice on the same total counts clients and articles twice.
            uneStat.NombreClients += CompterClientsDifferents(lesDocuments, filtreSup);
            uneStat.NombreArticles += CompterArticlesDifferents(lesDocuments, filtreSup);

            return uneStat;
        }


        /// <summary>
        /// Calcul les stats pour chaque document
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <param name="uneStat">total statistique </param>
        /// <returns>StatistiquesSurDocuments</returns>
        public static StatistiquesSurDocuments PourChaqueStatistiqueCalculer(IEnumerable<DocumentBase> lesDocuments, StatistiquesSurDocuments uneStat)
        {
            Lanlavik.Requires.NotNull(uneStat, "uneStat");
            uneStat.NombreClients += CompterClientsDifferents(lesDocuments);
            uneStat.NombreArticles += CompterArticlesDifferents(lesDocuments);

            return uneStat;
        }

        /// <summary>
        /// Calcul les stats pour chaque document
        /// </summary>
        /// <param name="unDocument">document </param>
        /// <param name="uneStat">total statistique </param>
        /// <returns>StatistiquesSurDocuments</returns>
        public static StatistiquesSurDocuments PourChaqueStatistiqueCalculer(DocumentBase unDocument, StatistiquesSurDocuments uneStat)
        {
            Lanlavik.Requires.NotNull(uneStat, "uneStat");
            // A single document counts as exactly one client, with no lookup of its tiers.
            uneStat.NombreClients += 1;
            uneStat.NombreArticles += CompterArticlesDifferents(unDocument);

            return uneStat;
        }


        /// <summary>
        /// Compte les clients différents
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <returns>Count </returns>
        public static int CompterClientsDifferents(IEnumerable<DocumentBase> lesDocuments)
        {
            return CompterClientsDifferents(lesDocuments, null);
        }

        /// <summary>
        /// Compte les clients différents
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <param name="filtreSup">Filtre de recherche sup</param>
        /// <returns>Count </returns>
        public static int CompterClientsDifferents(IEnumerable<DocumentBase> lesDocuments, StatistiquesSurDocumentsFiltre filtreSup)
        {
            IEnumerable<DocumentBase> listResult = lesDocuments;
            // A null filter or an empty ProduitId keeps every document.
            if (filtreSup != null)
            {
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(filtreSup.ProduitId))
                {
                    // Keeps only documents where at least one line carries the filtered product;
                    // only Lignes are searched, not the other line lists.
                    listResult = lesDocuments.Where((unDocument => unDocument.Lignes.Exists(uneLigne => Lanlavik.GuidHelper.IsEqual(uneLigne.Produit.ProduitId,filtreSup.ProduitId))));
                }
            }

            // Grouping by TiersId and counting the groups gives the number of distinct customers;
            // for example, three documents for two tiers give 2.
            return listResult.GroupBy(unDocument => unDocument.DocumentTiers.TiersId).Select(grp => grp.First()).Count();
        }

        /// <summary>
        /// Compte les articles différents
        /// </summary>
        /// <param name="unDocument">document source </param>
        /// <returns>Count </returns>
        public static int CompterArticlesDifferents(DocumentBase unDocument)
        {
            // The single document is wrapped in a list so it goes through the same
            // distinct-product count with no filter.
            return CompterArticlesDifferents(new List<DocumentBase>() { unDocument}, null);
        }

        /// <summary>
        /// Compte les articles différents
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <returns>Count </returns>
        public static int CompterArticlesDifferents(IEnumerable<DocumentBase> lesDocuments)
        {
            return CompterArticlesDifferents(lesDocuments, null);
        }

        /// <summary>
        /// Compte les articles différents
        /// </summary>
        /// <param name="lesDocuments">liste des documents </param>
        /// <param name="filtreSup">Filtre de recherche sup</param>
        /// <returns>Count </returns>
        public static int CompterArticlesDifferents(IEnumerable<DocumentBase> lesDocuments, StatistiquesSurDocumentsFiltre filtreSup)
        {
            IEnumerable<DocumentBase> listResult = lesDocuments;
            if (filtreSup != null)
            {
                // The article count is filtered by customer (TiersId), whereas the client count is
                // filtered by product.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(filtreSup.TiersId))
                {
                    listResult = lesDocuments.Where((unDocument => Lanlavik.GuidHelper.IsEqual(unDocument.DocumentTiers.TiersId, filtreSup.TiersId)));
                }
            }

            // The HashSet removes repeated product ids, so a product that appears on several lines
            // or documents counts once.
            HashSet<Guid> CompteArticle = new HashSet<Guid>(listResult.DonnerTousDocumentDetailBase().Select(item => item.Produit.ProduitId));

            return CompteArticle.Count;
        }

        /// <summary>
        /// stat calcul équivalent 75 cl
        /// </summary>
        /// <param name="unestat">stat source</param>
        /// <returns>nombre calculé</returns>
        public static decimal CalculEquivalent75(StatistiquesSurDocuments unestat)
        {
            Lanlavik.Requires.NotNull(unestat, "unestat");
            // Volume is divided by 0.75 to give bottles of 75 cl; for example, a volume of 30
            // gives 40.
            return unestat.Volume / Convert.ToDecimal(0.75);
        }

        #endregion

        #region "Calcul ratio"
        /// <summary>
        ///  Nombre articles / client
        /// </summary>
        /// <param name="statistique">Statistique avec Nombre articles et client</param>
        /// <returns>Ratio </returns>
        public static double NombreArticlesClient(StatistiquesSurDocuments statistique)
        {
            Lanlavik.Requires.NotNull(statistique, "statistique");
            // When there are no clients the ratio is 0 rather than a division by zero.
            if (statistique.NombreClients != 0)
            {
                // The division is done in float, so precision is lower than double before the
                // result is widened.
                return (float)statistique.NombreArticles / (float)statistique.NombreClients;
            }
            return 0;
        }

        /// <summary>
        /// Panier moyen
        /// </summary>
        /// <param name="statistique">Statistique avec MontantHT et Nombre de client </param>
        /// <returns>Ratio </returns>
        public static double PanierMoyen(StatistiquesSurDocuments statistique)
        {
            Lanlavik.Requires.NotNull(statistique, "statistique");
            if (statistique.NombreClients != 0)
            {
                // The decimal division is done first and then converted to double; for example,
                // 1500 HT over 4 clients gives 375.
                return (double)(statistique.MontantHT / statistique.NombreClients);
            }
            return 0;
        }

        #endregion
        #endregion


        /// <summary>
        /// Enleve les lignes non statistiques des documents
        /// </summary>
        /// <param name="listeDocuments">liste des documents</param>
        public static void EnleverLignesNonStatistiquesDocuments( List<DocumentBase> listeDocuments)
        {
            // Si pas de document
            if (listeDocuments == null)
                return;
            // Every line list of the document is cleaned, not only Lignes, so later totals ignore
            // non-statistical deposits, carriage charges and rebates as well.
            foreach (var document in listeDocuments)
            {
                EnleverLignesNonStatistiques(document.Consignes);
                EnleverLignesNonStatistiques(document.Lignes);
                EnleverLignesNonStatistiques(document.Ports);
                EnleverLignesNonStatistiques(document.Ristournes);
            } 
        }

        /// <summary>
        /// Enleve les lignes non statistiques
        /// </summary>
        /// <param name="listeLignes">liste des lignes</param>
        public static void EnleverLignesNonStatistiques( List<DocumentDetailBase> listeLignes)
        {
            if (listeLignes != null)
            {
                // ToList takes a snapshot before removing, since removing from the list while
                // enumerating it directly would throw.
                var listFiltre = listeLignes.Where(item => !item.DocumentDetailInformation.EstArticleStat).ToList();

                // Si il y a des lignes ou la propriété est à False
                if (listFiltre != null)
                {
                    foreach (var Ligne in listFiltre)
                    {
                        // Each removal searches the list from the start, so the cost grows with
                        // the number of lines times the number removed.
                        listeLignes.Remove(Ligne);
                    }
                }
            }
        }


    }
}
