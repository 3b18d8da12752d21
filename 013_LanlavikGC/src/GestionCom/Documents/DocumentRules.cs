using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Cuverie.SynchronisationERP;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Règles de gestion liées aux <see cref="Document"/>.
    /// </summary>
    public static class DocumentRules
    {
        #region Méthodes publiques

        /// <summary>
        /// Converti une chaine de caractères représentant le type Document en DocumentCst.TypeDocumentEnum
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static DocumentCst.TypeDocumentEnum ConvertTypeDocument(string TypeDocument)
        {
            // The string is matched against each enum value's data value, with case taken into
            // account.
            Array values = Enum.GetValues(typeof(DocumentCst.TypeDocumentEnum));
            foreach (DocumentCst.TypeDocumentEnum typeDocument in values)
            {
                if (String.Equals(TypeDocument, EnumHelper.GetDataValue(typeDocument), StringComparison.Ordinal))
                {
                    return typeDocument;
                }
            }
            // An unknown or null string gives Inconnu, not an exception.
            return DocumentCst.TypeDocumentEnum.Inconnu;
        }

        /// <summary>
        /// Supprime les données non nécessaires du document afin de ne garder dans le XML que les données utiles
        /// </summary>
        /// <param name="doc"></param>
        public static void NettoyerDocumentPourMiseEnAttente(Document doc)
        {
            // The document is changed in place. Fields not needed to restore a held document are
            // reset to null or 0.
            Requires.NotNull(doc, "doc");
            doc.Commentaire = null;
            doc.Consignes.Clear();
            doc.CPVente = null;
            doc.LieuTaxation = null;
            doc.ModeReglement = null;
            doc.MontantBrutHT = 0;
            doc.MvtComptaMatId = null;
            doc.MvtStockId = null;
            doc.NrDocument = null;
            doc.NrPiece = 0;
            doc.PaysTaxation = null;
            doc.QuantiteRemisee = 0;
            doc.RaisonSocialeTiersDoc = null;
            doc.SituationTVA = null;
            doc.SocieteCode = null;
            doc.StatutMvtAcciseClient = null;
            doc.TypeFacturation = null;
            doc.Vendeur = null;

            foreach (DocDetail det in doc.Details)
            {
                det.ArticlesAssocies.Clear();
                det.CapsuleId = null;
                det.Degre = 0;
                det.DepotDestinationId = null;
                det.MontantDroits = 0;
                det.MvtComptaMatDetailDestId = null;
                det.MvtComptaMatDetailId = null;
                det.NbColis = 0;
                det.NomenclatureId = null;
                det.NrLigne = 0;
                det.OriNrDoc = null;
                det.OriNrLigne = 0;
                det.OriTypDoc = null;
                det.PrixUnitaireHT = 0;

                if (det.Produit != null)
                {
                    det.Produit.Conditionnement = null;
                    det.Produit.Cuvee = null;
                    det.Produit.DetentionDroitId = null;
                    det.Produit.EtatFiscalId = null;
                    det.Produit.UniteVenteCode = null;
                    // An empty lot id is stored as null, so it is left out of the XML instead of being
                    // written as an empty GUID.
                    det.Produit.LotId = (GuidHelper.IsNullOrEmpty(det.Produit.LotId) ? null : det.Produit.LotId);
                }

                det.Quantite = 0;
                det.QuantiteEnUniteStock = 0;
                det.TypeLigne = null;
                det.TypeTitreMvtId = null;
                det.UniteVenteCode = null;
                det.Volume = null;
                // An empty GratuiteId is likewise stored as null.
                det.GratuiteId = (GuidHelper.IsEqual(det.GratuiteId, Guid.Empty) ? null : det.GratuiteId);
            }

            // Removal happens after the loop, which avoids changing the list while iterating over
            // it. Lines with no product or an empty product id are dropped. The loop above skips
            // the product fields of lines that have no product.
            doc.Details.RemoveAll(det => det.Produit == null || GuidHelper.IsNullOrEmpty(det.Produit.Id));
        }

        /// <summary>
        /// Renvoie true si un document est à synchroniser sur chai 30 - 40, false sinon.
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentASynchroniserPourControleConditionnement(DocumentCst.TypeDocumentEnum typeDocument)
        {
            switch (typeDocument)
            {
                case DocumentCst.TypeDocumentEnum.VentevracFiscal:
                case DocumentCst.TypeDocumentEnum.BonReintegration:
                case DocumentCst.TypeDocumentEnum.Ticket:
                case DocumentCst.TypeDocumentEnum.Casse:
                case DocumentCst.TypeDocumentEnum.Avoir:
                case DocumentCst.TypeDocumentEnum.Facture:
                case DocumentCst.TypeDocumentEnum.FactureInverse:  
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Renvoie l'etat de synchro adapté pour un controle conditionnement
        /// </summary>
        /// <param name="condi"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        public static string RecupererEtatSynchroIdSuivantConditionnement(GestionCom.Produits.Conditionnement condi, decimal? volume)
        {
            // The packaging is only required when a volume is given. No volume means the state is
            // not synchronised (NSync).
            if (volume.HasValue)
            {
                Requires.NotNull(condi, "condi");
                // A positive volume on a "Loge" packaging gives Sync. Zero, a negative volume or
                // another packaging gives ASync.
                if (condi.Loge && volume.Value > 0)
                {
                    return StockCst.EtatSynchroMvtStock.Sync;
                }
                return StockCst.EtatSynchroMvtStock.ASync;
            }
            return StockCst.EtatSynchroMvtStock.NSync;
        }

        /// <summary>
        /// Indique si le document est à synchroniser en fonction de son type et du param de synchro
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <param name="paramSynchro"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentASynchroniser(DocumentCst.TypeDocumentEnum typeDocument, ParamSynchro paramSynchro, decimal? volume)
        {
            bool estASynchroniser = false;
            if (paramSynchro != null)
            {
                // For purchases and sales, a missing or zero volume means no synchronisation.
                // Depot transfers ignore the volume. A null paramSynchro always returns false.
                if (EstTypeDocumentsAchat(typeDocument) && volume.HasValue && volume != 0)
                {
                    estASynchroniser = paramSynchro.DocumentAchatASynchroniser;
                }
                else if(EstTypeDocumentsVente(typeDocument) && volume.HasValue && volume != 0)
                {
                    estASynchroniser = paramSynchro.DocumentVenteASynchroniser;
                }
                else if (EstTypeDocumentsTrfDepot(typeDocument))
                {
                    estASynchroniser = paramSynchro.TransfertDepotASynchroniser;
                }
            }
            return estASynchroniser;
        }

        /// <summary>
        /// Indique si le document ayant généré le mvt stock génère un MATOU entrée et donc qu'il doit être ré-intégré dans la compta matière
        /// </summary>
        /// <param name="mvtStockDetail">Mvt généré par le doc</param>
        /// <param name="docDetailATransformer">Doc depuis lequel a été généré le mvt</param>
        /// <param name="docATransformer">Doc détail depuis lequel a été généré le mvt</param>
        /// <param name="fournisseurDonnees">Fournisseur de données </param>
        /// <param name="estVracAuto">Indique si le transfert est libéré automatique. Dans ce cas, il ne doit pas y avoir de ré-intégration</param>
        /// <returns></returns>
        public static bool EstEntreeSurDepotFiscal(MvtStockDetail mvtStockDetail, DocDetail docDetailATransformer, Document docATransformer, FournisseurDocumentMvtStockComptaMat fournisseurDonnees, bool estVracAuto)
        {
            Requires.NotNull(docATransformer, "docATransformer");
            Requires.NotNull(docDetailATransformer, "docDetailATransformer");
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
            Requires.NotNull(mvtStockDetail, "mvtStockDetail");
            // Reintegration is only considered when both the destination company and the
            // destination depot are set.
            if (!GuidHelper.IsNullOrEmpty(docATransformer.SocieteDestinationId) &&
                !GuidHelper.IsNullOrEmpty(docDetailATransformer.DepotDestinationId))
            {
                //Si le mvt est une entrée sur un depot fiscal, on ré-intègre
                if (fournisseurDonnees.GetEntrepotFiscal(docDetailATransformer.DepotDestinationId.Value, docATransformer.SocieteDestinationId.Value) != null &&
                    string.Equals(mvtStockDetail.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal))
                        return !estVracAuto;
            }
            return false;
        }

        /// <summary>
        /// Retourne un nouveau quantité en stock 
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <returns></returns>
        public static StockCst.TypeStockQte? ObtenirTypeStockQteSelonTypeDocument(DocumentCst.TypeDocumentEnum typeDocument)
        {
            // Types that create stock movements are checked first. A type in both groups gets
            // Physique and never a pending quantity.
            if (EstTypeDocumentsGenerantMouvementsStocks(typeDocument))
            {
                return StockCst.TypeStockQte.Physique;
            }
            else if (EstTypeDocumentsGenerantStocks(typeDocument))
            {
                switch (typeDocument)
                {
                    //Cas des Bons Receptions partiels
                    case DocumentCst.TypeDocumentEnum.LivraisonAchat:
                        return StockCst.TypeStockQte.AchatEnAttente;
                    case DocumentCst.TypeDocumentEnum.Livraison:
                        return StockCst.TypeStockQte.VenteEnAttente;
                    case DocumentCst.TypeDocumentEnum.TransfertDepot:
                        return StockCst.TypeStockQte.TransfertEnAttente;
                }
            }
            // Other types, including grouped types with no listed case, return null.
            return null;
        }

        /// <summary>
        /// Retourne vrai si le type document doit se comporter comme un document de vente
        /// </summary>
        /// <returns></returns>
        public static bool EstTypeDocumentsVente(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            // This is a subset test on the flags: it is true when every bit of the type is in the
            // group. A combined value passes only if all of its bits belong to the group. The
            // value 0 always passes.
            return (TypeDocument | DocumentCst.DocumentsVente) == (DocumentCst.DocumentsVente);
        }

        /// <summary>
        /// Retourne vrai si le type document doit se comporter comme un document d'achat
        /// </summary>
        /// <returns></returns>
        public static bool EstTypeDocumentsAchat(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsAchat) == (DocumentCst.DocumentsAchat);
        }


        /// <summary>
        /// Retourne vrai si le type document doit se comporter comme un document de transfert inter depot
        /// </summary>
        /// <returns></returns>
        public static bool EstTypeDocumentsTrfDepot(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsTrfDepot) == (DocumentCst.DocumentsTrfDepot);
        }

        /// <summary>
        /// Retourne vrai si le type document est un document livraison (BL ou Achat)
        /// </summary>
        /// <returns></returns>
        public static bool EstTypeDocumentsLivraison(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsLivraison) == (DocumentCst.DocumentsLivraison);
        }

        /// <summary>
        /// Retourne vrai si le type document est une facture ou un avoir
        /// </summary>
        /// <returns></returns>
        public static bool EstTypeDocumentsFacture(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsFacture) == (DocumentCst.DocumentsFacture);
        }

        /// <summary>
        /// Retourne vrai si le type document généré un mvt de stock (facture, ticket, avoir, livraison, achat, transfert inter depot
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentsGenerantStocks(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsGenerantStocks) == (DocumentCst.DocumentsGenerantStocks);
        }

        /// <summary>
        /// Retourne vrai si le type document généré un mvt de stock (facture, ticket, avoir, livraison, achat, transfert inter depot
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentsGenerantMouvementsStocks(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsGenerantMouvementsStocks) == (DocumentCst.DocumentsGenerantMouvementsStocks);
        }

        /// <summary>
        /// Retourne vrai si le document concerné est un document accompagnant une expédition 
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentsGerantExpeditions(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsExpedition) == (DocumentCst.DocumentsExpedition);
        }

        /// <summary>
        /// Retourne vrai si le type document a un impact en quantité et valeur négatives (avoir, decasse, vente en vrac, ...)
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentsInverses(DocumentCst.TypeDocumentEnum TypeDocument)
        {
            return (TypeDocument | DocumentCst.DocumentsInverses) == (DocumentCst.DocumentsInverses);
        }

        /// <summary>
        /// Retourne true si ce document est un type Casse, Vente en vrac fiscal ou si c'est un document de vente à réintégrer (quantité ou valeur negatives)
        /// </summary>
        /// <param name="TypeDocument"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentsInversesGenerantComptaMatNegatif(DocumentCst.TypeDocumentEnum typeDocument, bool estPourReintegration)
        {
            // Casse and bulk fiscal sales are always negative. Credit notes and tickets are
            // negative only when they do not produce a reintegration, because && binds tighter
            // than ||.
            return typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Casse) ||
                typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.VentevracFiscal) ||
                (typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Avoir) ||
                typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Ticket)) && !EstTypeDocumentGenerantReintegration(typeDocument, estPourReintegration);
        }

        /// <summary>
        /// Calcule le montant de la remise en fonction du pourcentage de remise et du montant initial
        /// </summary>
        /// <param name="pourcentageRemise">Pourcentage de la remise</param>
        /// <param name="montantSansRemise">Montant sans remise</param>
        /// <returns>Montant de la remise</returns>
        public static decimal CalculerMontantRemise(double pourcentageRemise, decimal montantSansRemise)
        {
            // The percentage is a double and is converted to decimal. Example: 10% of 250 gives
            // 25. The result is not rounded.
            return montantSansRemise * Convert.ToDecimal(pourcentageRemise) / 100;
        }

        /// <summary>
        /// Calcule le pourcentage de remise en fonction du montant de la remise et du montant initial
        /// </summary>
        /// <param name="montantSansRemise">Montant sans remise</param>
        /// <param name="montantRemise">Montant de la remise</param>
        /// <returns>Pourcentage de la remise</returns>
        public static double CalculerPourcentageRemise(decimal montantSansRemise, decimal montantRemise)
        {
            // A montantSansRemise of 0 throws DivideByZeroException.
            return Convert.ToDouble(montantRemise * 100 / montantSansRemise);
        }

        /// <summary>
        /// Calcule le montant sans remise à partir d'un montant et d'un pourcentage de remise
        /// </summary>
        /// <param name="montant">Montant de base</param>
        /// <param name="pourcentage">pourcentage de remise</param>
        /// <returns>Montant sans remise</returns>
        public static decimal CalculerMontantSansRemise(decimal montant, decimal pourcentage)
        {
            // This reverses a discount and rounds commercially to 2 decimals. Example: 90 at 10
            // gives 100. A percentage of 100 divides by zero.
            return Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Commercial, montant * 100 / (100 - pourcentage), 2);
        }

        /// <summary>
        /// Permet de calculer la somme totale des montants TTC des lignes du document.
        /// </summary>
        /// <typeparam name="T">Type de détail du document.</typeparam>
        /// <param name="unDocument">Document dont les montants TTC des lignes sont sommés.</param>
        /// <returns>Montant TTC du document.</returns>
        public static decimal CalculerSommeMontantsTTCLignes<T>(IDocument<T> unDocument) where T : IDocDetail
        {
            Requires.NotNull(unDocument, "unDocument");
            decimal somme = 0;
            foreach (T ligneDetail in unDocument.Details)
            {
                IDocDetail docDetail = ligneDetail;
                // Only lines of type TYPE_LIGNE_LIGNE are summed. Other line types are ignored.
                if (docDetail.TypeLigne == DocumentCst.TypeLigne.TYPE_LIGNE_LIGNE)
                {
                    somme += docDetail.MontantTTC;
                }
            }
            return somme;
        }
        
        /// <summary>
        /// Retourne vrai si document généré en ré-intégration sie compte conf
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <param name="estPourReintegration"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentGenerantReintegration(DocumentCst.TypeDocumentEnum typeDocument, bool estPourReintegration)
        {
            // HasFlag is also true for combined values that contain the Ticket or Avoir bit.
            return estPourReintegration && (typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Ticket) || typeDocument.HasFlag(DocumentCst.TypeDocumentEnum.Avoir));
        }

        /// <summary>
        /// Retourne vrai si document généré en ré-intégration sie compte conf ou si type doc achat
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <param name="estPourReintegration"></param>
        /// <returns></returns>
        public static bool EstTypeDocumentGenerantEntreeComptaMat(DocumentCst.TypeDocumentEnum typeDocument, bool estPourReintegration)
        {
            return EstTypeDocumentsAchat(typeDocument) || EstTypeDocumentGenerantReintegration(typeDocument, estPourReintegration);
        }

        #endregion
    }
}
