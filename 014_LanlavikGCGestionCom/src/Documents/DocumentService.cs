/*
 * Saves, deletes and synchronises commercial documents, and keeps each document's stock movement
 * (MvtStock), material accounting movement (MvtComptaMat), per-line business stock records,
 * packing data and connector reception history consistent with it. A save goes from Sauver to
 * InternalSauver. It first computes the EU export VAT flag. For stock-generating types it then
 * collects every referenced id into a DocumentFournisseurListes, builds a supplier object from
 * those lists and turns the document into new movements. Inside a GCDataAccessSession it then
 * unlinks and deletes the stored movements, writes the new ones, saves the document and links
 * everything back to it. SauverTransfert chains these saves with the connector-link move and the
 * deletion of absorbed documents in one session, while Supprimer undoes the same links in reverse.
 * Most steps merge their errors into one shared BusinessResult, and each later step runs only
 * while IsSuccess still holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules.Declarations;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.GRC;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service de gestion des documents
    /// </summary>
    public class DocumentService : Lanlavik.ServiceModel.ServiceBase, IDocumentService
    {

        /// <summary>
        /// Initialisation du pré-enregistrement d'un document
        /// </summary>
        public void InitialiserPreEnregistrement()
        {

        }
        #region SauverTransfert

        /// <summary>
        /// Decides whether a line can produce a material accounting movement from the tax
        /// warehouses (EntrFisc) of its depots. For a non-transfer document it is true when the
        /// source depot has a tax warehouse. For a depot transfer it works through the nested
        /// conditions below: true when exactly one side is a warehouse, or when both are warehouses
        /// with different ids; false when neither side is one or both are the same one. A null
        /// depotService is replaced by a local instance, which the caller does not get back.
        /// </summary>
        private static bool EstLignePeutMouvementerComptaMat(Document unDocument, DocDetail unDocDetail, DepotService depotService, BusinessResult businessResult)
        {
            if (depotService == null)
            {
                depotService = new DepotService();
            }

            BusinessResult businessResultInterne;
            // Errors are merged into the caller's accumulated result, so the IsSuccess test below
            // also fails on any error the caller already carried, and the method then returns
            // false.
            Guid? entrFiscId = depotService.RenvoyerEntrFiscId(unDocument.SocieteId, unDocDetail.DepotId, out businessResultInterne);
            businessResult.Merge(businessResultInterne);

            if (businessResult.IsSuccess)
            {
                // For every type other than a depot transfer, the source warehouse alone decides
                // the answer.
                if (!DocumentRules.EstTypeDocumentsTrfDepot(unDocument.TypeDocument))
                {
                    return (!GuidHelper.IsNullOrEmpty(entrFiscId));
                }

                // A transfer line must carry SocieteDestinationId and DepotDestinationId, because
                // both are dereferenced with .Value here.
                Guid? entrFiscIdDest = depotService.RenvoyerEntrFiscId(unDocument.SocieteDestinationId.Value, unDocDetail.DepotDestinationId.Value, out businessResultInterne);
                businessResult.Merge(businessResultInterne);

                if (businessResult.IsSuccess)
                {
                    // Traced cases, with S for a source warehouse and D for a destination
                    // warehouse. S and D both set: both tests pass and the result is S != D. S set
                    // and D empty: the inner test fails, so the result is true. S empty and D set:
                    // the outer test fails, so the result is true. Both empty: both tests pass and
                    // the result is false.
                    if (!GuidHelper.IsNullOrEmpty(entrFiscId) || GuidHelper.IsNullOrEmpty(entrFiscIdDest))
                    {
                        if (GuidHelper.IsNullOrEmpty(entrFiscId) || !GuidHelper.IsNullOrEmpty(entrFiscIdDest))
                        {
                            return (!GuidHelper.IsNullOrEmpty(entrFiscId) && !GuidHelper.IsNullOrEmpty(entrFiscIdDest) && !GuidHelper.IsEqual(entrFiscId, entrFiscIdDest));
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides from the product type whether the product itself must move in material
        /// accounting. Bulk wine or alcohol is true straight away. An additional vat product is
        /// true only when its loaded record is one of the two "aux laures" kinds (owner or third
        /// party). Every other type goes to the secondary check, and an additional product that
        /// matches neither kind falls through to false.
        /// </summary>
        private static bool EstProduitDoitMouvementerComptaMat(Produit produit, FamArtService famArtService, ProduitService produitService, BusinessResult businessResult)
        {
            if (Equals(produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC))
            {
                return true;
            }
            if (Equals(produit.TypeProduitId, Produits.ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL))
            {
                // The additional-product record is fetched through the shared service provider. A
                // null Value, for example when the record is missing, makes the condition below
                // false.
                var pdtAdditionnel = ServiceModel.SharedServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitAdditionnelParId(produit.Id);
                businessResult.Merge(pdtAdditionnel);

                if (pdtAdditionnel.Value != null && (pdtAdditionnel.Value.TypePdtAdditionnel == TypePdtAdditionnelEnum.ProduitAuxLauresProprietaire || pdtAdditionnel.Value.TypePdtAdditionnel == TypePdtAdditionnelEnum.ProduitAuxLauresTiers))
                {
                    return true;
                }
            }
            else
            {
                return EstProduitDoitMouvementerComptaMatSiPasVinAlcVracEtProduitAdditionnel(produit, famArtService, produitService, businessResult);
            }

            return false;
        }

        /// <summary>
        /// Secondary product check, reached from the method above for types other than bulk wine
        /// and additional product. Oenological vat products are true. For non-capsule products, a
        /// non-empty derived product id or a product family with a VinAlcId gives true. For
        /// capsules, the capsule record must be one of the three listed capsule kinds (malolactic,
        /// sparkling fermentation, ageing). Anything else is false.
        /// </summary>
        private static bool EstProduitDoitMouvementerComptaMatSiPasVinAlcVracEtProduitAdditionnel(Produit produit, FamArtService famArtService, ProduitService produitService, BusinessResult businessResult)
        {
            if (Equals(produit.TypeProduitId, Produits.ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE))
            {
                return true;
            }

            if (!Equals(produit.TypeProduitId, Produits.ProduitCst.TypeProduit.CAPSULE))
            {
                // A derived product reference is a plain string here, so any non-empty value
                // counts, whatever it contains.
                if (!string.IsNullOrEmpty(produit.ProduitDeriveId))
                {

                    return true;
                }
                if (!GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    // famArtService is created on first need. The parameter is passed by value, so
                    // the instance lives only for this call.
                    if (famArtService == null)
                    {
                        famArtService = new FamArtService();
                    }

                    var famArt = famArtService.ChargerParId(produit.FamPdtId.Value, out var businessResultInterne);
                    businessResult.Merge(businessResultInterne);

                    // The family counts only if it loaded without error and points to a wine or
                    // alcohol record (VinAlcId).
                    if (businessResult.IsSuccess && famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // A capsule is reloaded as a capsule entity, because its kind is not on the
                // generic Produit.
                var capsule = produitService.ChargerCapsuleParId(produit.Id, out var businessResultCap);
                businessResult.Merge(businessResultCap);

                if (businessResult.IsSuccess && capsule != null)
                {
                    if (capsule.TypeDeCapsule == ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.CapsuleMalolaction ||
                        capsule.TypeDeCapsule == ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.CapsulePriseDeMousse ||
                        capsule.TypeDeCapsule == ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.CapsuleVieillissement)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Recursively adds the associated articles of a line, and the articles associated with
        /// those, to the supplier lists. The lists receive product, lot, packaging (condi) and
        /// capsule ids, dated depot/company entries and product/tax-warehouse associations with
        /// their default duty status. listeProduits is a cache shared with
        /// RemplirListesPourFournisseur, so each product id is loaded from the store once per
        /// document save. Services arriving as null are created lazily and handed down to the
        /// recursive calls.
        /// </summary>
        private void RemplirListesArticlesAssociesPourFournisseur(List<DocDetailArtAss> listeArticlesAssocies, Document unDocument, DocDetail unDocDetail, DocumentFournisseurListes listes, ProduitService produitService, FamArtService famArtService, DepotService depotService, List<Produit> listeProduits, BusinessResult businessResult)
        {
            Produit produitAssocie = null;
            foreach (DocDetailArtAss unDocDetailArtAss in listeArticlesAssocies)
            {
                if (produitService == null)
                {
                    produitService = new ProduitService();
                }

                // The cache is consulted first. A product that fails to load is not cached, so a
                // later article with the same id tries the load again.
                produitAssocie = listeProduits.Find(p => GuidHelper.IsEqual(p.Id, unDocDetailArtAss.ProduitId));
                if (produitAssocie == null)
                {
                    produitAssocie = produitService.ChargerProduitParId(unDocDetailArtAss.ProduitId, out var businessResultInterne);
                    businessResult.Merge(businessResultInterne);

                    if (businessResult.IsSuccess && produitAssocie != null)
                    {
                        listeProduits.Add(produitAssocie);
                    }
                }
                // Nothing is recorded for an article whose product could not be loaded, or once an
                // error has occurred.
                if (businessResult.IsSuccess && produitAssocie != null)
                {
                    if (!listes.ListeProduitId.Exists(id => GuidHelper.IsEqual(id, unDocDetailArtAss.ProduitId)))
                    {
                        listes.ListeProduitId.Add(unDocDetailArtAss.ProduitId);
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetailArtAss.LotId) && !listes.ListeLotId.Exists(id => GuidHelper.IsEqual(id, unDocDetailArtAss.LotId.Value)))
                    {
                        listes.ListeLotId.Add(unDocDetailArtAss.LotId.Value);
                    }

                    // The packaging id comes from the loaded product (CondiProduitId), not from
                    // the associated-article row.
                    if (!GuidHelper.IsNullOrEmpty(produitAssocie.CondiProduitId))
                    {
                        if (!listes.ListeCondiId.Exists(id => GuidHelper.IsEqual(id, produitAssocie.CondiProduitId.Value)))
                        {
                            listes.ListeCondiId.Add(produitAssocie.CondiProduitId.Value);
                        }
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetailArtAss.CapsuleDefautId) && !listes.ListeCapsuleId.Exists(id => GuidHelper.IsEqual(id, unDocDetailArtAss.CapsuleDefautId.Value)))
                    {
                        listes.ListeCapsuleId.Add(unDocDetailArtAss.CapsuleDefautId.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.DepotId))
                    {
                        // Entries in ListeDepotIdSocieteIdComptaMat are keyed by depot, company
                        // and delivery date. Two lines with the same depot and company but
                        // different delivery dates therefore get separate entries.
                        var depotSociete = listes.ListeDepotIdSocieteIdComptaMat.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteId) && DateHelper.IsEqualTo(unDepotSociete.DtMvtComptaMat, unDocDetail.DtLivraison));
                        // A new entry is created only when the depot belongs to a tax warehouse.
                        // Depots outside a tax warehouse never appear in this dated list.
                        if (depotSociete == null)
                        {
                            if (depotService == null)
                            {
                                depotService = new DepotService();
                            }
                            var entrFiscIdDepot = depotService.RenvoyerEntrFiscId(unDocument.SocieteId, unDocDetail.DepotId, out var businessResultInterne);
                            businessResult.Merge(businessResultInterne);

                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(entrFiscIdDepot))
                            {
                                depotSociete = new DepotSocieteDtMvtComptaMat() { DepotId = unDocDetail.DepotId, SocieteId = unDocument.SocieteId, DtMvtComptaMat = unDocDetail.DtLivraison };
                                // The flag is true ("no physical accounting movement") when the
                                // line cannot move, when the product need not move, or when either
                                // check raised an error. Short-circuiting skips the product check
                                // once the line check has already returned false.
                                depotSociete.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produitAssocie, famArtService, produitService, businessResult) || !businessResult.IsSuccess);
                                listes.ListeDepotIdSocieteIdComptaMat.Add(depotSociete);
                            }
                        }
                        else if (depotSociete.EstSansMouvementPhysiqueComptaMat)
                        {
                            depotSociete.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produitAssocie, famArtService, produitService, businessResult) || !businessResult.IsSuccess);
                        }
                    }


                    // On a depot transfer, the receiving depot gets its own dated entry under the
                    // destination company, built by the same rules as the source side.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(unDocument.TypeDocument) && !GuidHelper.IsNullOrEmpty(unDocDetail.DepotDestinationId) && !GuidHelper.IsNullOrEmpty(unDocument.SocieteDestinationId))
                    {
                        var depotSociete = listes.ListeDepotIdSocieteIdComptaMat.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotDestinationId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteDestinationId) && DateHelper.IsEqualTo(unDepotSociete.DtMvtComptaMat, unDocDetail.DtLivraison));

                        if (depotSociete == null)
                        {
                            if (depotService == null)
                            {
                                depotService = new DepotService();
                            }
                            var entrFiscIdDepotDest = depotService.RenvoyerEntrFiscId(unDocument.SocieteDestinationId.Value, unDocDetail.DepotDestinationId.Value, out var businessResultInterne);
                            businessResult.Merge(businessResultInterne);

                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(entrFiscIdDepotDest))
                            {
                                depotSociete = new DepotSocieteDtMvtComptaMat() { DepotId = unDocDetail.DepotDestinationId.Value, SocieteId = unDocument.SocieteDestinationId.Value, DtMvtComptaMat = unDocDetail.DtLivraison };
                                depotSociete.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produitAssocie, famArtService, produitService, businessResult) || !businessResult.IsSuccess);
                                
                                listes.ListeDepotIdSocieteIdComptaMat.Add(depotSociete);
                            }
                        }
                        else if (depotSociete.EstSansMouvementPhysiqueComptaMat)
                        {
                            depotSociete.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produitAssocie, famArtService, produitService, businessResult) || !businessResult.IsSuccess);

                        }
                    }

                    // The source depot's tax warehouse is looked up again here. It is needed for
                    // the product/warehouse association, and that association is built even when
                    // the dated entry above already existed.
                    Guid? entrFiscId = null;
                    if (businessResult.IsSuccess)
                    {
                        if (depotService == null)
                        {
                            depotService = new DepotService();
                        }
                        entrFiscId = depotService.RenvoyerEntrFiscId(unDocument.SocieteId, unDocDetail.DepotId, out var businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                    }

                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(entrFiscId))
                    {
                        // One association exists per product and tax warehouse pair. Repeated
                        // articles reuse it instead of adding duplicates.
                        FournisseurDocumentMvtStockComptaMat.AssociationProduitEntrFisc assocProduitEntr = listes.ListeAssociationProduitEntrFisc.Find(p => GuidHelper.IsEqual(p.ProduitId, unDocDetailArtAss.ProduitId) && GuidHelper.IsEqual(p.EntrFiscId, entrFiscId));
                        if (assocProduitEntr == null)
                        {
                            assocProduitEntr = new FournisseurDocumentMvtStockComptaMat.AssociationProduitEntrFisc();
                            assocProduitEntr.ProduitId = unDocDetailArtAss.ProduitId;
                            assocProduitEntr.EntrFiscId = entrFiscId.Value;
                            listes.ListeAssociationProduitEntrFisc.Add(assocProduitEntr);
                        }

                        // The default duty status is computed once per association, from the first
                        // article seen for that product and warehouse. Later articles with another
                        // default fiscal status do not change it.
                        if (string.IsNullOrEmpty(assocProduitEntr.DetentionDroitIdDefaut) && businessResult.IsSuccess)
                        {
                            var detentionDroitDefautResult = ProduitService.DonnerArtAssDetentionDroitIdParDefaut(unDocDetailArtAss.ProduitId, unDocDetailArtAss.EtatFiscalLogeDefautId, entrFiscId.Value);
                            businessResult.Merge(detentionDroitDefautResult);
                            if (businessResult.IsSuccess)
                            {
                                assocProduitEntr.DetentionDroitIdDefaut = detentionDroitDefautResult.Value;
                            }
                        }
                    }
                }
                // Recursion covers nested associated articles whether or not this article's
                // product was found. The depth follows the nesting of ArticlesAssocies.
                if (unDocDetailArtAss.ArticlesAssocies.Count > 0)
                {
                    RemplirListesArticlesAssociesPourFournisseur(unDocDetailArtAss.ArticlesAssocies, unDocument, unDocDetail, listes, produitService, famArtService, depotService, listeProduits, businessResult);
                }
            }
        }

        /// <summary>
        /// Walks the document lines, their associated articles and the deposits (consignes), and
        /// collects into listes every distinct id that the supplier data loader needs. This covers
        /// products (plus their automatic bulk and derived products), capsules, containers, lots,
        /// packagings, packings, pallets, depot/company pairs and dated accounting entries.
        /// Deduplication is by Guid equality through Exists or Find before each Add. After the
        /// first error no further products are loaded, but the loop keeps going over the remaining
        /// lines.
        /// </summary>
        private void RemplirListesPourFournisseur(Document unDocument, DocumentFournisseurListes listes, BusinessResult businessResult)
        {
            DepotService depotService = null;
            ProduitService produitService = null;
            FamArtService famArtService = null;
            List<Produit> listeProduits = new List<Produit>();


            foreach (DocDetail unDocDetail in unDocument.Details)
            {
                Produit produit = null;
                if (produitService == null)
                {
                    produitService = new ProduitService();
                }

                if (businessResult.IsSuccess)
                {
                    // listeProduits caches the loaded products across lines and associated
                    // articles. A document with ten lines of the same product therefore loads it
                    // once.
                    produit = listeProduits.Find(p => GuidHelper.IsEqual(p.Id, unDocDetail.Produit.Id));
                    if (produit == null)
                    {
                        produit = produitService.ChargerProduitParId(unDocDetail.Produit.Id, out var businessResultInterne);
                        businessResult.Merge(businessResultInterne);

                        if (businessResult.IsSuccess && produit != null)
                        {
                            listeProduits.Add(produit);
                        }
                    }
                }

                if (businessResult.IsSuccess && produit != null)
                {
                    if (!listes.ListeProduitId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.Produit.Id)))
                    {
                        listes.ListeProduitId.Add(unDocDetail.Produit.Id);
                    }

                    // A line whose product is itself a capsule adds its product id to the capsule
                    // list. The type comparison ignores case.
                    if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) && !listes.ListeCapsuleId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.Produit.Id)))
                    {
                        listes.ListeCapsuleId.Add(unDocDetail.Produit.Id);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Only products flagged for automatic bulk output, or carrying a derived
                        // product, need an association to the related bulk or derived product.
                        if (produit.SortirVracAuto || !string.IsNullOrEmpty(produit.ProduitDeriveId))
                        {
                            FournisseurDocumentMvtStockComptaMat.AssociationProduit assocProduit = listes.ListeAssociationProduit.Find(p => GuidHelper.IsEqual(p.ProduitId, unDocDetail.Produit.Id));
                            // The lookup is redone when no association exists yet, or when either
                            // of its two ids is still empty. For a product that has only one of
                            // the two, the association is therefore recomputed on each of its
                            // lines.
                            if (assocProduit == null || GuidHelper.IsNullOrEmpty(assocProduit.ProduitVracId) || GuidHelper.IsNullOrEmpty(assocProduit.ProduitDeriveId))
                            {
                                Guid? produitVracId = null;
                                if (produit.SortirVracAuto)
                                {
                                    produitVracId = produitService.RenvoyerIdProduitVracAssocieAUnProduit(unDocDetail.Produit.Id, out var businessResultInterne);
                                    businessResult.Merge(businessResultInterne);

                                    // The related bulk product is also added to ListeProduitId, so
                                    // the supplier object loads it even though no line names it.
                                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(produitVracId) && !listes.ListeProduitId.Exists(id => GuidHelper.IsEqual(id, produitVracId.Value)))
                                    {
                                        listes.ListeProduitId.Add(produitVracId.Value);
                                    }
                                }

                                Guid? produitDeriveId = null;
                                if (!string.IsNullOrEmpty(produit.ProduitDeriveId))
                                {
                                    produitDeriveId = produitService.RenvoyerIdProduitDeriveAssocieAUnProduit(unDocDetail.Produit.Id, out var businessResultInterne);
                                    businessResult.Merge(businessResultInterne);

                                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(produitDeriveId) && !listes.ListeProduitId.Exists(id => GuidHelper.IsEqual(id, produitDeriveId.Value)))
                                    {
                                        listes.ListeProduitId.Add(produitDeriveId.Value);
                                    }
                                }

                                if (assocProduit == null)
                                {
                                    assocProduit = new FournisseurDocumentMvtStockComptaMat.AssociationProduit();
                                    assocProduit.ProduitId = unDocDetail.Produit.Id;
                                    listes.ListeAssociationProduit.Add(assocProduit);
                                }
                                // Both ids are overwritten together, so a product without
                                // automatic bulk output stores a null ProduitVracId even if an
                                // earlier pass had set one.
                                assocProduit.ProduitVracId = produitVracId;
                                assocProduit.ProduitDeriveId = produitDeriveId;
                            }
                        }
                    }

                    // A line can reference several containers. Empty ids are skipped.
                    foreach (Guid contenantId in unDocDetail.Produit.ListeContenantId)
                    {
                        if (!GuidHelper.IsNullOrEmpty(contenantId) && !listes.ListeContenantId.Exists(id => GuidHelper.IsEqual(id, contenantId)))
                        {
                            listes.ListeContenantId.Add(contenantId);
                        }
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.Produit.LotId) && !listes.ListeLotId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.Produit.LotId.Value)))
                    {
                        listes.ListeLotId.Add(unDocDetail.Produit.LotId.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.CapsuleId) && !listes.ListeCapsuleId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.CapsuleId.Value)))
                    {
                        listes.ListeCapsuleId.Add(unDocDetail.CapsuleId.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.Produit.CondiId) && !listes.ListeCondiId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.Produit.CondiId)))
                    {
                        listes.ListeCondiId.Add(unDocDetail.Produit.CondiId);
                    }

                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.EmballageId) && !listes.ListeEmbalId.Exists(id => GuidHelper.IsEqual(id, unDocDetail.EmballageId.Value)))
                    {
                        listes.ListeEmbalId.Add(unDocDetail.EmballageId.Value);
                    }
                    // For a standard pallet product, the pallet container it refers to (PaletteId)
                    // is collected as well.
                    if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PALETTE_STANDARD, StringComparison.OrdinalIgnoreCase) && !GuidHelper.IsNullOrEmpty(produit.PaletteId) && !listes.ListePaletteId.Exists(id => GuidHelper.IsEqual(id, produit.PaletteId.Value)))
                    {
                        //Conteneur du produit palette 
                        listes.ListePaletteId.Add(produit.PaletteId.Value);
                    }

                    // Two lists are kept in step. ListeDepotIdSocieteId holds plain depot/company
                    // pairs without dates. ListeDepotIdSocieteIdComptaMat holds the dated entries
                    // used for material accounting, and only those whose depot is in a tax
                    // warehouse.
                    if (!GuidHelper.IsNullOrEmpty(unDocDetail.DepotId))
                    {
                        DepotSociete depotSociete = listes.ListeDepotIdSocieteId.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteId));
                        if (depotSociete == null)
                        {
                            listes.ListeDepotIdSocieteId.Add(new DepotSociete() { DepotId = unDocDetail.DepotId, SocieteId = unDocument.SocieteId });

                        }

                        var depotSocietedtMvt = listes.ListeDepotIdSocieteIdComptaMat.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteId) && DateHelper.IsEqualTo(unDepotSociete.DtMvtComptaMat, unDocDetail.DtLivraison));
                        if (depotSocietedtMvt == null)
                        {
                            if (depotService == null)
                            {
                                depotService = new DepotService();
                            }
                            var entrFiscId = depotService.RenvoyerEntrFiscId(unDocument.SocieteId, unDocDetail.DepotId, out var businessResultInterne);
                            businessResult.Merge(businessResultInterne);

                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(entrFiscId))
                            {
                                depotSocietedtMvt = new DepotSocieteDtMvtComptaMat() { DepotId = unDocDetail.DepotId, SocieteId = unDocument.SocieteId, DtMvtComptaMat = unDocDetail.DtLivraison };
                                // Same flag rule as for associated articles: true when the line or
                                // the product cannot move, or when either check failed.
                                depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produit, famArtService, produitService, businessResult) || !businessResult.IsSuccess);
                                listes.ListeDepotIdSocieteIdComptaMat.Add(depotSocietedtMvt);
                            }
                        }
                        else if (depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat)
                        {

                            depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produit, famArtService, produitService, businessResult) || !businessResult.IsSuccess);

                        }
                    }

                    // For a transfer, the destination depot is added too. The plain pair uses the
                    // document's own SocieteId, while the dated entry below uses
                    // SocieteDestinationId.
                    if (DocumentRules.EstTypeDocumentsTrfDepot(unDocument.TypeDocument) && !GuidHelper.IsNullOrEmpty(unDocDetail.DepotDestinationId) && !GuidHelper.IsNullOrEmpty(unDocument.SocieteDestinationId))
                    {
                        DepotSociete depotSociete = listes.ListeDepotIdSocieteId.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotDestinationId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteId));
                        if (depotSociete == null)
                        {
                            listes.ListeDepotIdSocieteId.Add(new DepotSociete() { DepotId = unDocDetail.DepotDestinationId.Value, SocieteId = unDocument.SocieteId });

                        }

                        var depotSocietedtMvt = listes.ListeDepotIdSocieteIdComptaMat.Find(unDepotSociete => GuidHelper.IsEqual(unDepotSociete.DepotId, unDocDetail.DepotDestinationId) && GuidHelper.IsEqual(unDepotSociete.SocieteId, unDocument.SocieteDestinationId) && DateHelper.IsEqualTo(unDepotSociete.DtMvtComptaMat, unDocDetail.DtLivraison));
                        if (depotSocietedtMvt == null)
                        {
                            if (depotService == null)
                            {
                                depotService = new DepotService();
                            }
                            var entrFiscId = depotService.RenvoyerEntrFiscId(unDocument.SocieteDestinationId.Value, unDocDetail.DepotDestinationId.Value, out var businessResultInterne);
                            businessResult.Merge(businessResultInterne);

                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(entrFiscId))
                            {
                                depotSocietedtMvt = new DepotSocieteDtMvtComptaMat() { DepotId = unDocDetail.DepotDestinationId.Value, SocieteId = unDocument.SocieteDestinationId.Value, DtMvtComptaMat = unDocDetail.DtLivraison };
                                depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produit, famArtService, produitService, businessResult) || !businessResult.IsSuccess);
                               
                                listes.ListeDepotIdSocieteIdComptaMat.Add(depotSocietedtMvt);
                            }
                        }
                        else if (depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat)
                        {

                            depotSocietedtMvt.EstSansMouvementPhysiqueComptaMat = (!EstLignePeutMouvementerComptaMat(unDocument, unDocDetail, depotService, businessResult) || !businessResult.IsSuccess || !EstProduitDoitMouvementerComptaMat(produit, famArtService, produitService, businessResult) || !businessResult.IsSuccess);


                        }

                    }
                }
                // A line's associated articles are processed right after the line itself, with the
                // same shared cache and services.
                if (businessResult.IsSuccess)
                {
                    RemplirListesArticlesAssociesPourFournisseur(unDocDetail.ArticlesAssocies, unDocument, unDocDetail, listes, produitService, famArtService, depotService, listeProduits, businessResult);
                }
            }

            if (businessResult.IsSuccess)
            {
                // Deposit rows contribute only their product id to the lists.
                foreach (DocDetailConsigne unDocDetailConsigne in unDocument.Consignes)
                {
                    if (!listes.ListeProduitId.Exists(id => GuidHelper.IsEqual(id, unDocDetailConsigne.ProduitId)))
                    {
                        listes.ListeProduitId.Add(unDocDetailConsigne.ProduitId);
                    }
                }
            }
        }


        /// <summary>
        /// Sauver le transfert
        /// </summary>
        /// <param name="documentEnregTransfert">Le document à enregistrer pour le transfert</param>
        /// <returns>les infos de retour</returns>
        public BusinessResult SauverTransfert(DocumentEnregTransfert documentEnregTransfert)
        {
            // Saves a transfer in one GCDataAccessSession. The order is: destination documents,
            // then the origin documents as updated, then the connector history links, then
            // deletion of the origin documents the transfer absorbed. Any failure returns early
            // without calling Complete. The nested Sauver and Supprimer calls each open their own
            // session inside this one.
            Requires.NotNull(documentEnregTransfert, nameof(documentEnregTransfert));
            BusinessResult businessResult = new BusinessResult();

            // Début de transaction
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentService)))
            {
                // Enregistrement des documents
                businessResult.Merge(SauverListeDocumentDestinationEtOrigineIssuTransfert(documentEnregTransfert));
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // Transfert du lien entre document et historique de reception connecteur
                businessResult.Merge(TraiterLienDocumentHistoriqueReceptionConnecteur(documentEnregTransfert));
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // Suppression des documents
                businessResult.Merge(SupprimerListeDocument(documentEnregTransfert.IdDocumentsASupprimer, documentEnregTransfert.EnTransfertTotal));
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

                return businessResult;
            }
        }

        /// <summary>
        /// Destination documents are saved before origin documents. The destination save reads the
        /// stored origin documents to rebuild its links.
        /// </summary>
        private BusinessResult SauverListeDocumentDestinationEtOrigineIssuTransfert(DocumentEnregTransfert documentEnregTransfert)
        {
            BusinessResult businessResult = new BusinessResult();

            // Enregistrement des documents destination issu du transfert
            businessResult.Merge(SauverListeDocument(documentEnregTransfert.DocumentsDestinationAEnregistrer, documentEnregTransfert));
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // Enregistrement des documents origine mis à jour par le transfert
            businessResult.Merge(SauverListeDocument(documentEnregTransfert.DocumentsOrigineAEnregistrer, documentEnregTransfert));

            return businessResult;
        }

        private BusinessResult SauverListeDocument(List<Document> listeDocuments, DocumentEnregTransfert documentEnregTransfert)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (Document document in listeDocuments)
            {
                // Every document of a transfer is saved with a physical save, with accounting and
                // stock regeneration, and with movement titles kept. Packing is deleted only on a
                // partial transfer that does not carry packing over. Example: EnTransfertTotal
                // false and TransfererColisage false give supprimerColisage true; a total transfer
                // gives false.
                Sauver(document, documentEnregTransfert.EnTransfertTotal, documentEnregTransfert.EnDuplication, documentEnregTransfert.EnCreationAvoirDepuisFacture, true, false, false, true, !documentEnregTransfert.EnTransfertTotal && !documentEnregTransfert.TransfererColisage, documentEnregTransfert.TransfererColisage, out BusinessResult businessResultInterne);
                businessResult.Merge(businessResultInterne);

                // Stops at the first document that fails. Documents after it in the list are not
                // saved.
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
            }

            return businessResult;
        }

        #endregion

        #region Transfert lien entre document et les hitstoriques de réception de connecteur

        /// <summary>
        /// Links connector reception history only when there is at least one destination document
        /// and at least one origin, either saved or deleted. The first destination document
        /// receives every link. A total transfer reassigns the origin history rows to it, while a
        /// partial transfer duplicates them so the origin documents keep their own.
        /// </summary>
        private static BusinessResult TraiterLienDocumentHistoriqueReceptionConnecteur(DocumentEnregTransfert documentEnregTransfert)
        {
            BusinessResult businessResult = new BusinessResult();

            if (documentEnregTransfert.DocumentsDestinationAEnregistrer.Count > 0)
            {
                // Si il y a une origine valide
                if (documentEnregTransfert.DocumentsOrigineAEnregistrer.Count > 0 || documentEnregTransfert.IdDocumentsASupprimer.Count > 0)
                {
                    List<Guid> listeIdDeDocumentsOrigine = new List<Guid>();
                    // Origin ids are the ids of the origin documents being updated followed by the
                    // ids being deleted. The same document can appear in both lists.
                    listeIdDeDocumentsOrigine.AddRange(documentEnregTransfert.DocumentsOrigineAEnregistrer.Select(document => document.Id));
                    listeIdDeDocumentsOrigine.AddRange(documentEnregTransfert.IdDocumentsASupprimer);

                    if (documentEnregTransfert.EnTransfertTotal)
                    {
                        TransfererLienDocumentHistoriqueReceptionConnecteur(listeIdDeDocumentsOrigine, documentEnregTransfert.DocumentsDestinationAEnregistrer[0].Id, businessResult);
                    }
                    else
                    {
                        DupliquerLienDocumentHistoriqueReceptionConnecteur(listeIdDeDocumentsOrigine, documentEnregTransfert.DocumentsDestinationAEnregistrer[0].Id, businessResult);
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Deletes documents one by one in list order, and stops at the first failure.
        /// </summary>
        private BusinessResult SupprimerListeDocument(List<Guid> documentIdsASupprimer, bool enTransfertTotal)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (Guid documentId in documentIdsASupprimer)
            {
                Supprimer(documentId, enTransfertTotal, out BusinessResult businessResultInterne);
                businessResult.Merge(businessResultInterne);

                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
            }
            return businessResult;
        }

        #endregion

        #region Sauver

        /// <summary>
        /// Enregistre le document passé en paramètre
        /// </summary>
        /// <param name="documentASauver">document à sauver</param>
        /// <param name="enTransfertTotal">
        /// True si le document est issu du transfert total d'un document
        /// La fonction met à jour le champ MvtComptaMatId des détails du document 
        /// par le champ MvtComptaMatDetailId du document précédent
        /// </param>
        /// <param name="enDuplication">
        /// True si le document est issu d'une duplication
        /// </param>
        /// <param name="enCreationAvoirDepuisFacture">
        /// True si le document est un avoir issu d'une facture.
        /// </param>
        /// <param name="enregistrementPhysique">Gestion de l'acceptation de la transaction</param>
        /// <param name="ignorerRegenerationComptaMat">Indique si on régénère la compta matière ou non (Vient de l'autre fonction)</param>
        /// <param name="ignorerRegenerationStocks">Indique si on régénère le stock ou non (Vient de l'autre fonction) </param>
        /// <param name="conserverTitreMvt">Indique si on conserver les mouvements des titres ou non</param>
        /// <param name="supprimerColisage">Indique si l'on doit supprimer le colisage ou non</param>
        /// <param name="transfererColisage">Indique si l'on doit transferer le colisage ou non</param>
        /// <param name="businessResult">Résultat du traitement</param>
        public void Sauver(Document documentASauver, bool enTransfertTotal, bool enDuplication, bool enCreationAvoirDepuisFacture, bool enregistrementPhysique, bool ignorerRegenerationComptaMat, bool ignorerRegenerationStocks, bool conserverTitreMvt, bool supprimerColisage, bool transfererColisage, out BusinessResult businessResult)
        {
            // Public entry point. It forwards every flag unchanged to InternalSauver.
            InternalSauver(documentASauver, enTransfertTotal, enDuplication, enCreationAvoirDepuisFacture, enregistrementPhysique,
                ignorerRegenerationComptaMat, ignorerRegenerationStocks, conserverTitreMvt, supprimerColisage, transfererColisage, out businessResult);


        }
        /// <summary>
        /// Sauve le document
        /// </summary>
        /// <param name="documentASauver">document a sauver</param>
        /// <param name="enTransfertTotal">est en transfert total ou non</param>
        /// <param name="enDuplication">est en duplication ou non</param>
        /// <param name="enCreationAvoirDepuisFacture">est un avoir depuis une facture ou non</param>
        /// <param name="enregistrementPhysique">gere l'enregistrement physique ou non (si non on attend le Complete de la transactionScope)</param>
        /// <param name="ignorerRegenerationComptaMat">gere la regeneration de la compta matiere ou non</param>
        /// <param name="ignorerRegenerationStocks">gère la regeneration du stock ou non</param>
        /// <param name="conserverTitreMvt">gere si l'on conserve les mouvements des titres ou non</param>
        /// <param name="supprimerColisage">gere si l'on supprime le colisage ou non</param>
        /// <param name="transfererColisage">gere si l'on transfere le colisage ou non</param>
        /// <param name="businessResult">businessResult contenant les erreurs si il y en a</param>
        /// <exception cref="BusinessViolationException">si pas d'article</exception>
        /// <exception cref="DataException">exception de données</exception>
        /// <exception cref="ArgumentNullException">argument null</exception>
        /// <exception cref="WarningException">warning</exception>
        private void InternalSauver(Document documentASauver, bool enTransfertTotal
            , bool enDuplication, bool enCreationAvoirDepuisFacture, bool enregistrementPhysique, bool ignorerRegenerationComptaMat, bool ignorerRegenerationStocks, bool conserverTitreMvt, bool supprimerColisage, bool transfererColisage, out BusinessResult businessResult)
        {
            // Has two paths. Document types that do not generate stock, and credit notes (Avoir)
            // created from an invoice, only save the document, its due dates and its per-line
            // business stock records. Every other type rebuilds the stock and material accounting
            // movements first. In both paths the EU export VAT flag is computed before anything is
            // written, and Complete is called only when enregistrementPhysique is true. Otherwise
            // committing is left to an enclosing session.
            businessResult = new BusinessResult();

            //Le Service Stock
            MvtStockService mvtStockService = null;
            //Le service compta
            MvtComptaMatService mvtComptaMatService = null;

            // Computed before any session is opened. A failure here returns with nothing written.
            var estExportTVAUEResult = new DocumentExportTVAUEService().CalculerEstExportTVAUE(documentASauver);

            businessResult.Merge(estExportTVAUEResult);

            if (!businessResult.IsSuccess)
            {
                return;
            }

            documentASauver.EstExportTVAUE = estExportTVAUEResult.Value;

            if (!DocumentRules.EstTypeDocumentsGenerantStocks(documentASauver.TypeDocument) || (enCreationAvoirDepuisFacture && documentASauver.TypeDocument == DocumentCst.TypeDocumentEnum.Avoir))
            {
                Document docActuel = null;
                //Lié a la gestion MvtStockMetierService
                if (enCreationAvoirDepuisFacture && documentASauver.TypeDocument == DocumentCst.TypeDocumentEnum.Avoir)
                {
                    // A credit note created from an invoice keeps the movement ids already stored
                    // for it. The stored version is read, and its header and line accounting ids
                    // are copied onto the incoming object, so the save does not drop them.
                    docActuel = DocumentDAL.Charger(documentASauver.Id, businessResult);

                    if (businessResult.IsSuccess)
                    {
                        //Mise a jour des ids comptamat
                        documentASauver.MvtStockId = docActuel.MvtStockId;
                        documentASauver.MvtComptaMatId = docActuel.MvtComptaMatId;

                        foreach (DocDetail unDocDetail in documentASauver.Details)
                        {
                            // Lines are matched by Id. Lines that are not in the stored version
                            // keep whatever accounting ids they already carry.
                            DocDetail unItemTrouve = docActuel.Details.Find(p => GuidHelper.IsEqual(p.Id, unDocDetail.Id));

                            if (unItemTrouve == null)
                            {
                                continue;
                            }

                            unDocDetail.MvtComptaMatDetailId = unItemTrouve.MvtComptaMatDetailId;
                            unDocDetail.MvtComptaMatDetailDestId = unItemTrouve.MvtComptaMatDetailDestId;
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Début de transaction
                    using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentService)))
                    {
                        // For the other documents on this path, the stored version's per-line
                        // business records are deleted before the new ones are added. A document
                        // not yet stored only gets the additions.
                        if (!enCreationAvoirDepuisFacture || documentASauver.TypeDocument != DocumentCst.TypeDocumentEnum.Avoir)
                        {

                            docActuel = DocumentDAL.Charger(documentASauver.Id, businessResult);

                            if (businessResult.IsSuccess && docActuel != null)
                            {
                                if (businessResult.IsSuccess)
                                {
                                    businessResult.Merge(SupprimerMvtStockMetierDetail(docActuel, false));
                                    if (businessResult.IsSuccess)
                                    {
                                        businessResult.Merge(AjouterMvtStockMetierDetail(documentASauver, ignorerRegenerationStocks));
                                    }
                                }
                            }
                            else
                            {
                                if (businessResult.IsSuccess)
                                {
                                    businessResult.Merge(AjouterMvtStockMetierDetail(documentASauver, ignorerRegenerationStocks));
                                }
                            }
                        }

                        if (businessResult.IsSuccess)
                        {

                            DocumentDAL.Sauver(documentASauver, businessResult);
                        }

                        if (businessResult.IsSuccess)
                        {
                            if (!enCreationAvoirDepuisFacture || documentASauver.TypeDocument != DocumentCst.TypeDocumentEnum.Avoir)
                            {
                                // Due dates are not rewritten for a credit note created from an
                                // invoice.
                                DocumentDAL.SauverEcheances(documentASauver, businessResult);
                            }
                        }

                        if (businessResult.IsSuccess)
                        {
                            // Receives both the version read before this save (null when nothing
                            // was stored) and the new one.
                            businessResult.Merge(new DocumentExportTVAUEService().CumulerDocument(docActuel, documentASauver));
                        }

                        if (businessResult.IsSuccess && enregistrementPhysique)
                        {
                            session.Complete();
                        }
                    }
                }
            }
            else
            {
                // transfertAvecStk is true when a total transfer contains at least one line whose
                // origin document type generates stock. facturationAvecStk is true when a total
                // transfer into an invoice type contains a line that came from a delivery type.
                // Example: fully invoicing a delivery note makes facturationAvecStk true, and
                // transfertAvecStk is also true if that delivery type generates stock.
                bool transfertAvecStk = enTransfertTotal && documentASauver.Details.Find(p => !string.IsNullOrEmpty(p.OriTypDoc) && DocumentRules.EstTypeDocumentsGenerantStocks(DocumentRules.ConvertTypeDocument(p.OriTypDoc))) != null;
                bool facturationAvecStk = enTransfertTotal && DocumentRules.EstTypeDocumentsFacture(documentASauver.TypeDocument) && documentASauver.Details.Find(p => !string.IsNullOrEmpty(p.OriTypDoc) && DocumentRules.EstTypeDocumentsLivraison(DocumentRules.ConvertTypeDocument(p.OriTypDoc))) != null;

                MvtStock unMvtStock = null;
                MvtComptaMat unMvtComptaMat = null;


                List<Document> listeDocumentsOrigine = null;
                List<Guid> docdetailAupdate = null;
                List<InfosLieesDocDetail> listeInfosLieesDocDetail = null;
                bool contientMvtStock = false;
                bool contientMvtComptaMat = false;

                // Origin documents and their links are gathered for stock-carrying total
                // transfers, packing transfers and duplications, since those later paths need
                // listeDocumentsOrigine.
                if ((transfertAvecStk || facturationAvecStk || transfererColisage) || enDuplication)
                {
                    listeInfosLieesDocDetail = GetInfosLieesDocDetailSuiteTransfert(documentASauver, out contientMvtStock, out contientMvtComptaMat, out listeDocumentsOrigine, businessResult);
                }

                if (transfertAvecStk || facturationAvecStk)
                {
                    // Copies the origin lines' accounting detail ids onto the matching new lines
                    // and returns the origin line ids to unlink inside the session.
                    RecablerInfosLieesDocDetailSuiteTransfertTotal(documentASauver, listeInfosLieesDocDetail, out docdetailAupdate, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    if (transfertAvecStk || facturationAvecStk)
                    {

                        // When an invoice takes over a delivery's movements, only the movement
                        // headers are built here. The details are moved from the origin documents
                        // further down.
                        if (facturationAvecStk && contientMvtStock)
                        {
                            DocumentTransformation.VersMvtStockEntete(out unMvtStock, documentASauver);
                        }
                        if (contientMvtComptaMat)
                        {
                            DocumentTransformation.VersMvtComptaMatEntete(out unMvtComptaMat, documentASauver);
                        }
                    }
                }

                DocumentFournisseurListes listesFournisseur = null;
                //le document fournisseur ne prendra pas en compte les quantités saisies en pieces
                FournisseurDocumentMvtStockComptaMat documentFournisseur = null;
                // Supplier data and new movements are built only for documents that manage stock,
                // when stock regeneration is not skipped, and not when invoicing with stock. In
                // that last case the headers from above are used, so the two ways of setting
                // unMvtStock never both run.
                if (documentASauver.GestionStock && !ignorerRegenerationStocks && !facturationAvecStk)
                {
                    listesFournisseur = new DocumentFournisseurListes();
                    RemplirListesPourFournisseur(documentASauver, listesFournisseur, businessResult);

                    if (businessResult.IsSuccess)
                    {
                        // The reference passed is the type's data value followed by the document
                        // number, and the last flag says whether the type generates no stock
                        // movements. IgnorerControlesCampagne follows
                        // ignorerRegenerationComptaMat.
                        documentFournisseur = new DocumentVersMvtStockComptaMatTransformationBDD() { IgnorerControlesCampagne = ignorerRegenerationComptaMat }
                            .AlimenterDocumentFournisseurDonnees(ExoComptaMatRules.TransformerExoComptaSocie(documentASauver.Exercice), EnumHelper.GetDataValue<DocumentCst.TypeDocumentEnum>(documentASauver.TypeDocument) + documentASauver.NrDocument,
                                listesFournisseur, !DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentASauver.TypeDocument), ignorerRegenerationComptaMat, businessResult);
                    }
                    if (businessResult.IsSuccess && documentASauver.GestionStock)
                    {
                        //Création du document de Mvt Stock si document de l'utilisateur.
                        DocumentTransformation.VersMvtStock(out unMvtStock, documentASauver, documentFournisseur, businessResult);
                    }
                    if (businessResult.IsSuccess && documentASauver.GestionStock && !ignorerRegenerationComptaMat)
                    {
                        //Pas de création du document comptamat en cas de transfert total avc stock mais les autres cas de création comptamat existent ( Commande Client - Bon de retour Client)
                        if (!enTransfertTotal || !transfertAvecStk)
                        {
                            //Création du document de Compta Matière si document de l'utilisateur
                            DocumentTransformation.VersMvtComptaMat(out unMvtComptaMat, documentASauver, documentFournisseur, businessResult);
                        }
                    }
                }
                // Leaves before the session is opened if lists, supplier data or transformations
                // failed.
                if (!businessResult.IsSuccess)
                {
                    return;
                }

                // Début de transaction
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentService)))
                {
                    MvtStockService mvtStockServicePourSuppression = null;
                    MvtComptaMatService mvtComptaMatServicePourSuppression = null;
                    InventaireServices inventaireService = new InventaireServices();
                    MvtStock unMvtStockOrigine = null;
                    BusinessResult businessResultInterne = null;

                    //En Transfert, on efface le lien Document->MvtComptaMatDetail pour le créer sur le doc destination.
                    if (EnumerableHelper.IsNotNullOrEmpty(docdetailAupdate))
                    {
                        foreach (var docDetailId in docdetailAupdate)
                        {

                            // On a transfer, the origin lines' links to accounting details are
                            // cleared before the destination lines take them over.
                            DocumentDAL.DecablerDocDetailMvtComptaMatDetail(docDetailId, businessResult);
                        }
                    }


                    #region Mvt comptamat et stock

                    // Le chargement doit intervenir avant les mises à jour (decablage)
                    Document documentApresSauvegarde = null;
                    if (businessResult.IsSuccess)
                    {
                        // documentApresSauvegarde is the version stored before this save. It is
                        // null for a new document, and many of the steps below branch on that.
                        documentApresSauvegarde = DocumentDAL.Charger(documentASauver.Id, businessResult);
                    }



                    if (businessResult.IsSuccess && !ignorerRegenerationStocks && documentApresSauvegarde != null && documentApresSauvegarde.MvtStockId != null)
                    {
                        // Unlinks the cellar stock entries from the old stock movement before that
                        // movement is deleted.
                        BusinessResult unResultat = MvtStockDAL.DecablerEntreesStockCuverie((Guid)documentApresSauvegarde.MvtStockId);
                        businessResult.Merge(unResultat);
                    }


                    //Pour trouver les inventaires à recalculés
                    bool doitGererInventaires = false;
                    if (businessResult.IsSuccess && !ignorerRegenerationStocks)
                    {
                        // Affected later inventories are identified from the old movements now,
                        // while those movements still exist. They are recalculated after the new
                        // movements are written.
                        if (documentApresSauvegarde != null && documentApresSauvegarde.MvtStockId != null && DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentApresSauvegarde.TypeDocument))
                        {
                            doitGererInventaires =
                                inventaireService.PreparerGestionInventairesPosterieurs((Guid)documentApresSauvegarde.MvtStockId, documentApresSauvegarde.MvtComptaMatId == null ? Guid.Empty : (Guid)documentApresSauvegarde.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Modification, businessResult);
                        }
                    }



                    // Supprime les titres mouvements en consultation si la modification est fortement impliquée.
                    // Anciennement, si modifications des quantités & les paramètres de colisage.
                    if (businessResult.IsSuccess && !ignorerRegenerationComptaMat && !ignorerRegenerationStocks && !conserverTitreMvt && documentApresSauvegarde != null)
                    {
                        // Movement titles are removed only when both regenerations run and the
                        // caller did not ask to keep them. Transfers pass conserverTitreMvt true.
                        SupprimerTitresMouvement(documentApresSauvegarde, businessResult);
                    }

                    if (businessResult.IsSuccess && unMvtComptaMat != null && documentApresSauvegarde != null)
                    {
                        // Copies the title detail links of the stored lines onto the new
                        // accounting details, matched through the accounting detail ids held by
                        // the new lines, so regenerating does not lose them.
                        RecablerInfosLieesDocDetail(documentApresSauvegarde, documentASauver, unMvtComptaMat, businessResult);
                    }

                    if (businessResult.IsSuccess && documentApresSauvegarde != null)
                    {
                        if (documentApresSauvegarde.MvtStockId != null || documentApresSauvegarde.MvtComptaMatId != null)
                        {

                            if (businessResult.IsSuccess)
                            {
                                // The document is unlinked from its old movements before they are
                                // deleted.
                                DocumentDAL.DecablerDocumentMvtStockComptaMat(documentApresSauvegarde.Id, businessResult);
                            }

                            if (!ignorerRegenerationStocks)
                            {

                                if (businessResult.IsSuccess && documentApresSauvegarde.MvtStockId != null)
                                {
                                    if (mvtStockServicePourSuppression == null)
                                    {
                                        mvtStockServicePourSuppression = new MvtStockService();
                                    }
                                    // The old stock movement is loaded before deletion.
                                    // StockDAL.ModifierExterne later needs its details to reverse
                                    // the old quantities.
                                    unMvtStockOrigine = mvtStockServicePourSuppression.ChargerMvtStock((Guid)documentApresSauvegarde.MvtStockId, out businessResultInterne);
                                    businessResult.Merge(businessResultInterne);
                                    if (businessResult.IsSuccess)
                                    {
                                        // Suppression des MvtStock à leur création si modification
                                        mvtStockServicePourSuppression.SupprimerParId((Guid)documentApresSauvegarde.MvtStockId, out businessResultInterne);
                                        businessResult.Merge(businessResultInterne);
                                    }
                                    // If the incoming object still points at the movement just
                                    // deleted, the id is cleared so the cabling step does not link
                                    // it again.
                                    if (GuidHelper.IsEqual(documentASauver.MvtStockId, documentApresSauvegarde.MvtStockId))
                                    {
                                        documentASauver.MvtStockId = null;
                                    }
                                }

                                if (businessResult.IsSuccess && !ignorerRegenerationComptaMat && documentApresSauvegarde.MvtComptaMatId != null)
                                {
                                    if (mvtComptaMatServicePourSuppression == null)
                                    {
                                        mvtComptaMatServicePourSuppression = new MvtComptaMatService();
                                    }
                                    // Suppression des MvtComptaMat à leur création si modification
                                    mvtComptaMatServicePourSuppression.Supprimer((Guid)documentApresSauvegarde.MvtComptaMatId, out businessResultInterne, true);
                                    businessResult.Merge(businessResultInterne);
                                }
                            }
                        }
                    }

                    // The new accounting movement is written and its generated id is stored on the
                    // document, to be cabled below and copied onto the stock movement.
                    if (businessResult.IsSuccess && unMvtComptaMat != null && !ignorerRegenerationComptaMat)
                    {
                        if (mvtComptaMatServicePourSuppression == null)
                        {
                            mvtComptaMatServicePourSuppression = new MvtComptaMatService();
                        }

                        // AjouterEcriture returns the new excise movement id in its out parameter.
                        Guid mvtComptaMatId = Guid.Empty;
                        mvtComptaMatServicePourSuppression.AjouterEcriture(unMvtComptaMat, out mvtComptaMatId, out businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                        if (businessResult.IsSuccess)
                        {
                            documentASauver.MvtComptaMatId = mvtComptaMatId;
                        }
                    }

                    // When accounting regeneration is skipped, the existing stored movement is
                    // loaded instead, so the duty amounts below can still be computed.
                    if (businessResult.IsSuccess && documentApresSauvegarde != null && ignorerRegenerationComptaMat && documentApresSauvegarde.MvtComptaMatId != null)
                    {
                        if (mvtComptaMatServicePourSuppression == null)
                        {
                            mvtComptaMatServicePourSuppression = new MvtComptaMatService();
                        }
                        unMvtComptaMat = mvtComptaMatServicePourSuppression.ChargerMvtComptaMat((Guid)documentApresSauvegarde.MvtComptaMatId, out businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                    }

                    //Mise à jour des taxes sur les détails à partir du mouvement compta mat qui vient d'être crée
                    if (businessResult.IsSuccess && unMvtComptaMat != null && unMvtComptaMat.Details != null && unMvtComptaMat.Details.Count > 0)
                    {
                        // Each line linked to an accounting detail gets its duty amount
                        // (MontantDroits) recomputed from the movement, the tax warehouse and the
                        // region settings of its depot. The loop stops at the first error.
                        foreach (var unDocDetail in documentASauver.Details)
                        {
                            if (!GuidHelper.IsNullOrEmpty(unDocDetail.MvtComptaMatDetailId))
                            {
                                EntrFisc entrFisc = documentFournisseur.GetEntrepotFiscal(unDocDetail.DepotId, documentASauver.SocieteId);
                                if (entrFisc != null)
                                {
                                    ParamRegion paramRegion = documentFournisseur.GetParamRegion(unDocDetail.DepotId, documentASauver.SocieteId);
                                    var mntTaxe = ImpressionDRMService.CalculMtTaxeLigneDocument(unMvtComptaMat, (Guid)unDocDetail.MvtComptaMatDetailId, entrFisc, paramRegion, unDocDetail.TypeTitreMvtId, ref businessResultInterne);
                                    unDocDetail.MontantDroits = mntTaxe;
                                    businessResult.Merge(businessResultInterne);

                                    if (!businessResult.IsSuccess)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    ExpeditionService expeditionService = null;
                    // Packing is deleted here before the line records are rebuilt, and a later
                    // step may transfer or duplicate it.
                    if (businessResult.IsSuccess && supprimerColisage)
                    {
                        expeditionService = new ExpeditionService();
                        expeditionService.SupprimerColisageParDocument(documentASauver.Id, out businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                    }

                    //Pour Document Invalide et Document Annulé : on supprime les mvt stock métier
                    if (documentApresSauvegarde != null)
                    {
                        // For a document already stored, its per-line business records are deleted
                        // (unless stock regeneration is skipped) and then re-added. A new document
                        // only gets the additions.
                        if (businessResult.IsSuccess)
                        {
                            if (!ignorerRegenerationStocks)
                            {
                                businessResult.Merge(SupprimerMvtStockMetierDetail(documentASauver, false));
                            }

                            if (businessResult.IsSuccess)
                            {
                                businessResult.Merge(AjouterMvtStockMetierDetail(documentASauver, ignorerRegenerationStocks));
                            }
                        }
                    }
                    else
                    {
                        if (businessResult.IsSuccess)
                        {
                            businessResult.Merge(AjouterMvtStockMetierDetail(documentASauver, ignorerRegenerationStocks));
                        }
                    }

                    #endregion

                    // Enregistrement physique du document pour avoir les bons Id
                    if (businessResult.IsSuccess)
                    {
                        // The document is saved after the movement ids are final, so its stored
                        // row carries them.
                        DocumentDAL.Sauver(documentASauver, businessResult);
                    }

                    // Synchronisation de la table historique des nouvelles actions commerciales.
                    if (businessResult.IsSuccess)
                    {
                        businessResult.Merge(TraiterAssociationActionCommerciale(documentASauver));
                    }

                    if (businessResult.IsSuccess)
                    {
                        if (!enCreationAvoirDepuisFacture || documentASauver.TypeDocument != DocumentCst.TypeDocumentEnum.Avoir)
                        {
                            // As in the other path, a credit note created from an invoice keeps
                            // its due dates untouched.
                            DocumentDAL.SauverEcheances(documentASauver, businessResult);
                        }
                    }

                    // Packing is carried over from the origin documents using the line mapping
                    // built from the transfer.
                    if (businessResult.IsSuccess && transfererColisage && listeInfosLieesDocDetail != null && listeDocumentsOrigine != null && listeDocumentsOrigine.Count > 0)
                    {
                        DocumentDAL.TransfererColisage(documentASauver, listeDocumentsOrigine, listeInfosLieesDocDetail, businessResult);
                    }

                    // A duplicate of a document type that manages shipments gets a copy of the
                    // first origin document's packing.
                    if (businessResult.IsSuccess && enDuplication && DocumentRules.EstTypeDocumentsGerantExpeditions(documentASauver.TypeDocument) && listeInfosLieesDocDetail != null && listeDocumentsOrigine != null && listeDocumentsOrigine.Count > 0)
                    {
                        if (expeditionService == null)
                        {
                            expeditionService = new ExpeditionService();
                        }

                        expeditionService.DupliquerColisageDocument(listeDocumentsOrigine[0].Id, documentASauver, listeInfosLieesDocDetail, out businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                    }

                    //Enregistrement des mouvements liés au document
                    if (businessResult.IsSuccess && unMvtStock != null && !ignorerRegenerationStocks)
                    {
                        // The stock movement is linked to the accounting movement before being
                        // saved, when one exists.
                        if (!GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
                        {
                            unMvtStock.MvtComptaMatId = documentASauver.MvtComptaMatId;
                        }
                        if (mvtStockService == null)
                        {
                            mvtStockService = new MvtStockService();
                        }
                        Guid mvtStockId;

                        mvtStockService.SauverMvtStock(unMvtStock, out mvtStockId, out businessResultInterne);
                        businessResult.Merge(businessResultInterne);
                        if (businessResult.IsSuccess)
                        {
                            documentASauver.MvtStockId = mvtStockId;
                        }
                    }

                    //Cablage des liens pour le document et les Mouvements à la sauvegarde
                    if (businessResult.IsSuccess)
                    {
                        //Cablage des ids
                        if (documentASauver.MvtStockId != null || documentASauver.MvtComptaMatId != null)
                        {
                            // Stores the movement ids on the document, the reverse of the
                            // unlinking done earlier.
                            DocumentDAL.CablerDocumentMvtStockComptaMat(documentASauver.Id, documentASauver.MvtStockId, documentASauver.MvtComptaMatId, businessResult);
                        }
                    }

                    //Sauvegarde de l'historisation de Mvt Stock pour l'Inventaire 
                    if (businessResult.IsSuccess && listeDocumentsOrigine != null)
                    {
                        if (documentASauver.MvtStockId != null || documentASauver.MvtComptaMatId != null)
                        {
                            //Pour facturation avec stock
                            if ((transfertAvecStk || facturationAvecStk) && documentASauver.MvtComptaMatId != null)
                            {
                                //Pour livraison et facturation
                                if (DocumentRules.EstTypeDocumentsLivraison(documentASauver.TypeDocument) || DocumentRules.EstTypeDocumentsFacture(documentASauver.TypeDocument))
                                {
                                    if (!facturationAvecStk)
                                    {
                                        // For a stock-carrying total transfer into a delivery or
                                        // invoice, each accounting detail of each origin document
                                        // is reassigned to this document. A campaign is resolved
                                        // for the detail's tax warehouse and delivery date when
                                        // this type generates stock movements.
                                        CampagneService campagneService = new CampagneService();
                                        foreach (var unDocumentOrigine in listeDocumentsOrigine)
                                        {
                                            if (businessResult.IsSuccess && unDocumentOrigine.MvtComptaMatId != null)
                                            {
                                                if (mvtComptaMatService == null)
                                                {
                                                    mvtComptaMatService = new MvtComptaMatService();
                                                }
                                                MvtComptaMat unMvtComptaMatADupliquer = mvtComptaMatService.ChargerMvtComptaMat((Guid)unDocumentOrigine.MvtComptaMatId, out businessResultInterne);
                                                businessResult.Merge(businessResultInterne);
                                                if (businessResult.IsSuccess && unMvtComptaMatADupliquer != null)
                                                {
                                                    foreach (var unMvtComptaMatDetail in unMvtComptaMatADupliquer.Details)
                                                    {
                                                        Campagne uneCampagne = null;
                                                        if (businessResult.IsSuccess)
                                                        {
                                                            // Types that generate no stock movements pass a null
                                                            // campaign to the detail transfer.
                                                            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentASauver.TypeDocument))
                                                            {
                                                                // Ouverture ou création de la nouvelle campagne
                                                                uneCampagne = campagneService.TrouverOuCreerCampagne(unMvtComptaMatDetail.EntrFiscId, documentASauver.DtLivraison, documentFournisseur.ExoComptaSocieNegociant, out businessResultInterne);
                                                                businessResult.Merge(businessResultInterne);

                                                                if (businessResult.IsSuccess && uneCampagne == null)
                                                                {
                                                                    //Pour Lot On ne prend pas en compte cette erreur
                                                                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneNonOuverte, BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneNonOuverte, documentASauver.DtLivraison);
                                                                }

                                                                // le pb de dépassement de la date de cloture est géré dans la page
                                                                if (businessResult.IsSuccess && uneCampagne.Cloture)
                                                                {
                                                                    //Pour Lot On ne prend pas en compte cette erreur
                                                                    businessResult.Violations.Add(BusinessErrorKindsComptaMat.Campagne.CampagneCloturee, BusinessViolationLevel.Error, BusinessErrorResComptaMat.Campagne.CampagneCloturee, documentASauver.DtLivraison);
                                                                }

                                                                if (businessResult.IsSuccess)
                                                                {
                                                                    // A newly opened campaign is recorded on the
                                                                    // supplier's tax-warehouse information, unless it is
                                                                    // already listed there.
                                                                    InfosLieesEntrFisc unInfosLieesEntrFisc = documentFournisseur.ListeInfosLieesEntrFisc.Find(e => GuidHelper.IsEqual(e.EntrepotFiscal.Id, unMvtComptaMatDetail.EntrFiscId));

                                                                    if (unInfosLieesEntrFisc != null && !unInfosLieesEntrFisc.ListeCampagne.Exists(c => GuidHelper.IsEqual(c.Id, uneCampagne.Id)))
                                                                    {
                                                                        unInfosLieesEntrFisc.ListeCampagne.Add(uneCampagne);
                                                                    }
                                                                }
                                                            }

                                                            if (businessResult.IsSuccess)
                                                            {
                                                                DocumentDAL.TransfererMvtComptaMatDetail(unMvtComptaMatDetail.Id, documentASauver, uneCampagne == null ? (Guid?)null : uneCampagne.Id, businessResult);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When an invoice takes over delivery movements, the
                                        // origin accounting movements are transferred as a whole
                                        // instead of detail by detail.
                                        DocumentDAL.TransfererMvtComptaMat(listeDocumentsOrigine, documentASauver, businessResult);
                                    }
                                }
                            }
                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(documentASauver.MvtStockId))
                            {
                                // Stock movement transfer from the origin documents. The
                                // facturationAvecStk flag tells the data layer which of the two
                                // transfer cases applies.
                                DocumentDAL.TransfererMvtStock(listeDocumentsOrigine, documentASauver, facturationAvecStk, businessResult);
                            }
                        }
                    }

                    if (businessResult.IsSuccess && transfertAvecStk && !GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
                    {
                        // Title references are updated to this document's type code and number.
                        DocumentDAL.MettreAJourReferenceTitreMvt(EnumHelper.GetDataValue<DocumentCst.TypeDocumentEnum>(documentASauver.TypeDocument), documentASauver.NrDocument, (Guid)documentASauver.MvtComptaMatId, businessResult);
                    }

                    if (businessResult.IsSuccess && transfertAvecStk && !GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
                    {
                        //Appel nécessaire pour alimenter les compteurs
                        InscrireCompteurDouane((Guid)documentASauver.MvtComptaMatId, mvtComptaMatService, businessResult);
                    }

                    if (businessResult.IsSuccess && transfertAvecStk && !GuidHelper.IsNullOrEmpty(documentASauver.MvtComptaMatId))
                    {
                        //Control Prog Datapath en BDL, BDLRC, FC et FCD
                        if (DocumentRules.EstTypeDocumentsLivraison(documentASauver.TypeDocument) || DocumentRules.EstTypeDocumentsFacture(documentASauver.TypeDocument))
                        {
                            //Pour Lot On ne prend pas en compte cette erreur
                            if (!facturationAvecStk)
                            {
                                if (mvtComptaMatService == null)
                                {
                                    mvtComptaMatService = new MvtComptaMatService();
                                }
                                var mvtComptaMatLie = mvtComptaMatService.ChargerMvtComptaMat((Guid)documentASauver.MvtComptaMatId, out businessResultInterne);
                                businessResult.Merge(businessResultInterne);
                                if (businessResult.IsSuccess)
                                {
                                    // The taken-over accounting movement is checked against the
                                    // supplier data. Invoicing with stock is exempt.
                                    DocumentTransformation.ControlerMvtComptaMat(mvtComptaMatLie, documentFournisseur, businessResult, false);
                                }
                            }
                        }
                    }

                    if (businessResult.IsSuccess && !ignorerRegenerationStocks)
                    {
                        // External stock is adjusted from the old and new stock details. Either
                        // side is null when there was no old movement or no new one.
                        StockDAL.ModifierExterne(unMvtStockOrigine == null ? null : unMvtStockOrigine.MvtStockDetail, unMvtStock == null ? null : unMvtStock.MvtStockDetail, businessResult);
                    }

                    if (businessResult.IsSuccess && !ignorerRegenerationComptaMat && !ignorerRegenerationStocks)
                    {
                        // A new document triggers the inventory update in add mode, and only for
                        // types that generate stock movements. A stored document triggers it in
                        // modify mode, and only when the preparation above found inventories to
                        // update.
                        if (documentApresSauvegarde == null)
                        {
                            if (DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(documentASauver.TypeDocument))
                            {
                                inventaireService.GererInventairesPosterieurs(unMvtStock, unMvtComptaMat, InventaireServices.ContexteSaisieEnum.Ajout, businessResult, documentFournisseur);
                            }
                        }
                        else
                        {
                            if (doitGererInventaires)
                            {
                                inventaireService.GererInventairesPosterieurs(unMvtStock, unMvtComptaMat, InventaireServices.ContexteSaisieEnum.Modification, businessResult, documentFournisseur);
                            }
                        }
                    }

                    if (businessResult.IsSuccess && !facturationAvecStk && !ignorerRegenerationStocks)
                    {
                        // Runs after the movements are saved, so the products and packagings it
                        // reads from documentFournisseur are those used for this save.
                        GererMajIndicationLotObligatoire(documentASauver, businessResult, documentFournisseur);
                    }


                    if (businessResult.IsSuccess)
                    {
                        // Export VAT totals are given the version stored before this save and the
                        // new one.
                        businessResult.Merge(new DocumentExportTVAUEService().CumulerDocument(documentApresSauvegarde, documentASauver));
                    }

                    if (businessResult.IsSuccess && enregistrementPhysique)
                    {
                        session.Complete();
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Gère la synchronisation de la table CPTHISTORIQUE pour relier les documents aux actions commerciales nouvelles.
        /// </summary>
        /// <param name="documentASauver">Document dont on synchronise les nouvelles actions.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">Lorsque le document à sauver est nul.</exception>
        private static BusinessResult TraiterAssociationActionCommerciale(Document documentASauver)
        {
            // Links the document's customer to the trade fairs and shows of its sales action. It
            // does nothing for a null or zero action number, or for document types that are not
            // sales.
            if (documentASauver is null)
            {
                throw new ArgumentNullException(nameof(documentASauver));
            }

            BusinessResult result = new BusinessResult();

            // Si le document ne possède pas la bonne propriété ou qu'il n'est pas un type de document commercial.
            if (documentASauver.NumeroActionCommerciale == null || documentASauver.NumeroActionCommerciale.Equals(default(int)) || !DocumentRules.EstTypeDocumentsVente(documentASauver.TypeDocument))
            {
                // Inutile de le traiter.
                return result;
            }

            // On charge l'action commerciale associée au document.
            BusinessResult<GRC.ActionCommerciale> resultActionCommerciale = new ActionCommercialeService().ChargerActionCommercialeParNr(documentASauver.NumeroActionCommerciale.Value);
            result.Merge(resultActionCommerciale);

            // Si action commerciale non null
            if (resultActionCommerciale.IsSuccess && resultActionCommerciale.Value != null && resultActionCommerciale.Value.ListePeriodesGRC != null)
            {
                // Fair ids are merged over all periods into a HashSet, so an id shared by several
                // periods is added once. Example: periods with {A,B} and {B,C} give {A,B,C}.
                var listeFoireSalonId = new HashSet<Guid>(resultActionCommerciale.Value.ListePeriodesGRC.SelectMany(periode => periode.ListeFoireSalonId));
                if (listeFoireSalonId.Count > 0)
                {
                    result.Merge(ClientService.AjouterListeClientFoireSalon(documentASauver.TiersId, listeFoireSalonId.ToList()));
                }
            }

            return result;
        }

        /// <summary>
        /// For a purchase document that manages stock, when the ERP module is active and its sync
        /// settings include purchase documents, each "line"-type line whose product does not yet
        /// require a lot indication and whose packaging is flagged Loge gets the product updated to
        /// require one. Products and packagings come from the supplier object, not from new loads.
        /// The loop stops at the first error.
        /// </summary>
        private static void GererMajIndicationLotObligatoire(Document documentASauver, BusinessResult businessResult, FournisseurDocumentMvtStockComptaMat documentFournisseur)
        {
            if (DocumentRules.EstTypeDocumentsAchat(documentASauver.TypeDocument) && documentASauver.GestionStock)
            {
                //Vérification premier niveau : présence du module ERP dans la BDD
                BusinessResult<bool> businessResultInterne = ProtectionService.EstModuleERPActif();
                businessResult.Merge(businessResultInterne);

                if (businessResult.IsSuccess && businessResultInterne.Value)
                {
                    //Vérification 2 niveau: paramsynchro existant et activé avce bascule sur Document achat actif
                    var paramSynchro = ServiceModel.SharedServiceProviderHelper<IParamSynchroERPService>.Instance.ChargerParamSynchro();
                    businessResult.Merge(paramSynchro);

                    if (businessResult.IsSuccess && paramSynchro.Value != null && paramSynchro.Value.DocumentAchatASynchroniser)
                    {
                        foreach (DocDetail unDocDetail in documentASauver.Details)
                        {
                            //Si Ligne, controle condi : loge
                            if (string.Equals(unDocDetail.TypeLigne, DocumentCst.TypeLigne.TYPE_LIGNE_LIGNE, StringComparison.OrdinalIgnoreCase))
                            {

                                Produit produit = documentFournisseur.ProduitUtilise(unDocDetail.Produit.Id);
                                if (produit != null && !produit.IndicationLot)
                                {
                                    Conditionnement condi = documentFournisseur.CondiUtilise(unDocDetail.Produit.CondiId);
                                    if (condi != null && condi.Loge)
                                    {
                                        //mise a jour du produit : IndicationLot = 1 (il est en base à 0 par défaut)
                                        ProduitService produitService = new ProduitService();

                                        businessResult.Merge(produitService.MajIndicationLotObligatoire(produit.Id, true));
                                    }
                                }
                            }
                            if (!businessResult.IsSuccess)
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region SuppressionMouvementStockCompta
        /// <summary>
        /// Suppression des Mouvements de stock
        /// </summary>
        /// <param name="mvtStockId">Mouvement stock à supprimer</param>
        /// <param name="br">Résultat de la méthode</param>
        /// <returns>mouvement stock supprimé</returns>
        private static MvtStock SupprimerMouvementsStock(Guid mvtStockId, BusinessResult br)
        {
            // The movement is loaded before it is deleted and returned even when the deletion
            // fails, so the caller can reverse its stock details.
            MvtStockService mvtStockService = new MvtStockService();
            var mvtStock = mvtStockService.ChargerMvtStock(mvtStockId, out var businessResult);
            br.Merge(businessResult);
            if (br.IsSuccess)
            {
                mvtStockService.SupprimerParId(mvtStockId, out businessResult);
                br.Merge(businessResult);
            }

            return mvtStock;
        }

        /// <summary>
        /// Suppression des Mouvements de comptamat
        /// </summary>
        /// <param name="mvtComptaMatId">Mouvement stock à supprimer</param>
        /// <param name="br">Résultat de la méthode</param>
        private static void SupprimerMouvementsComptaMat(Guid mvtComptaMatId, BusinessResult br)
        {
            MvtComptaMatService mvtComptaMatService = new MvtComptaMatService();
            // The final false argument differs from the true used during InternalSauver's
            // regeneration.
            mvtComptaMatService.Supprimer(mvtComptaMatId, out var businessResult, false);
            br.Merge(businessResult);
        }
        #endregion

        #region Suppression Colisage
        /// <summary>
        /// supprimer le colisage
        /// </summary>
        /// <param name="documentId">document concerné</param>
        /// <param name="br">resultat</param>
        private static void SupprimerColisage(Guid documentId, BusinessResult br)
        {
            // Deletes the packing and then removes the document from every shipment. Both calls
            // run, and their errors are merged.
            ExpeditionService expeditionService = new ExpeditionService();

            expeditionService.SupprimerColisageParDocument(documentId, out var businessResult);
            br.Merge(businessResult);

            expeditionService.SupprimerDocumentToutesExpeditions(documentId, out businessResult);
            br.Merge(businessResult);
        }
        #endregion

        #region Suppression document dans historique réception connecteur
        /// <summary>
        /// Suppression du document dans la table [Cp_TblImport_Provenance]
        /// </summary>
        /// <param name="documentId">document concerné</param>
        /// <param name="br">résultat</param>
        private static void SupprimerDocumentDansHistoriqueReceptionConnecteur(Guid documentId, BusinessResult br)
        {
            ConnecteurService connecteurService = new ConnecteurService();

            // Setting the history's document to null detaches the connector reception rows from
            // the deleted document.
            BusinessResult businessResult = connecteurService.ModifierDocumentDansHistoriqueReceptionConnecteur(documentId, null);
            br.Merge(businessResult);
        }
        #endregion

        #region Supprimer

        /// <summary>
        /// Sait supprimer le document passé en paramètre
        /// </summary>
        /// <param name="documentId">Id du document é supprimer</param>
        /// <param name="enTransfertTotal">True si le document est issu du transfert total d'un document</param>
        /// <param name="businessResult">résultat de la méthode</param>
        public void Supprimer(Guid documentId, bool enTransfertTotal, out BusinessResult businessResult)
        {
            //Le Document courant
            businessResult = new BusinessResult();
            // A missing document, or a load error, returns without opening a session. With no
            // error that leaves a successful empty result.
            var docASupprimer = DocumentDAL.Charger(documentId, businessResult);

            if (businessResult.IsSuccess && docASupprimer != null)
            {
                MvtStock mvtStockASupprimer = null;

                // Début de transaction
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentService)))
                {


                    //Gere la MAJ si il reste au moins une Entree la donnée persistant en base par juste mis à NULL
                    if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(docASupprimer.MvtStockId))
                    {
                        // The cellar stock entries are unlinked from the stock movement before it
                        // is deleted.
                        BusinessResult unResultat = MvtStockDAL.DecablerEntreesStockCuverie((Guid)docASupprimer.MvtStockId);
                        businessResult.Merge(unResultat);
                    }

                    InventaireServices inventaireService = new InventaireServices();
                    bool doitGererInventaires = false;


                    if (businessResult.IsSuccess)
                    {
                        if (docASupprimer.MvtStockId != null && DocumentRules.EstTypeDocumentsGenerantMouvementsStocks(docASupprimer.TypeDocument))
                        {
                            // Later inventories are identified from the movements before they
                            // disappear, and recalculated after the document is deleted.
                            doitGererInventaires =
                                inventaireService.PreparerGestionInventairesPosterieurs((Guid)docASupprimer.MvtStockId, docASupprimer.MvtComptaMatId == null ? Guid.Empty : (Guid)docASupprimer.MvtComptaMatId, InventaireServices.ContexteSaisieEnum.Suppression, businessResult);
                        }
                    }


                    if (businessResult.IsSuccess)
                    {
                        if (!GuidHelper.IsNullOrEmpty(docASupprimer.MvtStockId) || !GuidHelper.IsNullOrEmpty(docASupprimer.MvtComptaMatId))
                        {
                            // Supprime les titres mouvements en consultation si la modification est fortement impliquée.
                            // Anciennement, si modifications des quantités & les paramètres de colisage.
                            if (businessResult.IsSuccess && !enTransfertTotal)
                            {
                                SupprimerTitresMouvement(docASupprimer, businessResult);
                            }
                            // Unlinks the document, deletes its stock and accounting movements,
                            // and returns the deleted stock movement whose details are reversed
                            // later.
                            mvtStockASupprimer = SupprimerMouvementDuDocument(documentId, businessResult, docASupprimer, mvtStockASupprimer);
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        SupprimerColisage(documentId, businessResult);
                    }

                    if (businessResult.IsSuccess)
                    {
                        SupprimerDocumentDansHistoriqueReceptionConnecteur(documentId, businessResult);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // The deleted document is removed from the export VAT totals by passing
                        // null as the new version.
                        businessResult.Merge(new DocumentExportTVAUEService().CumulerDocument(docASupprimer, null));
                    }

                    if (businessResult.IsSuccess)
                    {
                        DocumentDAL.Supprimer(documentId, businessResult);
                    }

                    if (businessResult.IsSuccess && mvtStockASupprimer != null)
                    {
                        // External stock is reversed with the details of the stock movement
                        // deleted above.
                        StockDAL.SupprimerExterne(mvtStockASupprimer.MvtStockDetail, businessResult);
                    }

                    if (businessResult.IsSuccess && doitGererInventaires)
                    {
                        inventaireService.GererInventairesPosterieurs(null, null, InventaireServices.ContexteSaisieEnum.Suppression, businessResult, null);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // enModeSuppression true marks the removal of the business records as a
                        // document deletion rather than a rebuild.
                        businessResult.Merge(SupprimerMvtStockMetierDetail(docASupprimer, true));
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                    return;
                }
            }


        }

        /// <summary>
        /// Unlinks the document from its movements and then deletes the stock movement (returned)
        /// and the accounting movement when their ids are set. Each step runs only while the shared
        /// result is still successful.
        /// </summary>
        private static MvtStock SupprimerMouvementDuDocument(Guid documentId, BusinessResult businessResult, Document docASupprimer, MvtStock mvtStockASupprimer)
        {
            if (businessResult.IsSuccess)
            {
                DocumentDAL.DecablerDocumentMvtStockComptaMat(documentId, businessResult);
            }

            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(docASupprimer.MvtStockId))
            {
                // Suppression des MvtStock liés au Document avec Destruction du MvtComptaMatId sur les détails du MvtStock.
                mvtStockASupprimer = SupprimerMouvementsStock((Guid)docASupprimer.MvtStockId, businessResult);
            }

            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(docASupprimer.MvtComptaMatId))
            {

                SupprimerMouvementsComptaMat((Guid)docASupprimer.MvtComptaMatId, businessResult);
            }

            return mvtStockASupprimer;
        }
        #endregion

        #region Charger

        /// <summary>
        /// Méthode permettant de charger un document donné
        /// </summary>
        /// <param name="documentId">Id du document é charger</param>
        /// <param name="businessResult">résultat de la méthode</param>
        /// <returns>le document</returns>
        public Document Charger(Guid documentId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return DocumentDAL.Charger(documentId, businessResult);
        }

		#endregion

        #region Document attente
        /// <summary>
		/// Méthode pour récupérer un document en attente
		/// </summary>
		/// <param name="documentId">Id du document é rappatrier</param>
		/// <param name="br">résultat de la méthode</param>
		/// <returns>le document en attente</returns>
		public Document RecupererDocumentAttente(Guid documentId, out BusinessResult br)
        {
            br = new BusinessResult();
            // A load error makes this return null instead of a partly read document.
            Document doc = DocumentDAL.ChargerDocumentAttente(documentId, br);
            if (!br.IsSuccess)
            {
                doc = null;
            }
            return doc;
        }

        /// <summary>
        /// Supprime un document du stockage en attente
        /// </summary>
        /// <param name="documentId">id du document, non null</param>
        /// <returns>bzBusinessResult - le résultat de l'objet bzBUsinessResult</returns>
        public BusinessResult SupprimerDocumentAttente(Guid documentId)
        {
            BusinessResult businessResult = new BusinessResult();
            DocumentDAL.SupprimerDocumentAttente(documentId, businessResult);

            return businessResult;
        }

        /// <summary>
        /// Méthode pour récupérer les listes de documents en attente filtrés pour une caisse donnée
        /// </summary>
        /// <param name="filtre">filtre de document en attente</param>
        /// <returns>businessResult la liste des documents en attente</returns>
        public BusinessResult<List<DocumentListe>> RecupererListeDocumentAttenteFiltre(DocumentListeFiltre filtre)
        {
            return DocumentDAL.ChargerListeDocumentAttente(filtre);
        }

        /// <summary>
        /// Méthode pour récupérer les listes de documents en attente filtrés pour une caisse donnée
        /// </summary>
        /// <param name="docId">document id</param>
        /// <returns>businessResult la liste des documents en attente</returns>
        public BusinessResult<List<DocumentDetailListe>> RecupererListeDocumentDetailAttente(Guid docId)
        {
            BusinessResult<List<DocumentDetailListe>> businessResult = new BusinessResult<List<DocumentDetailListe>>();

            businessResult.Value = DocumentDAL.ChargerListeDocumentDetailListeAttente(docId, businessResult);

            return businessResult;
        }
        /// <summary>
        /// Met un document en attente pour la caisse donnée
        /// </summary>
        /// <param name="doc">document à mettre en attente</param>
        /// <param name="caisseId">id de la caisse</param>
        /// <param name="listeHistorique">list d'historique d'operation a sauvegarder</param>
        /// <param name="etatSynchroId">Etat de synchronisation METIER du document à attente</param>
        /// <param name="br">résultat de l'opération</param>
        public void MettreDocumentAttente(Document doc, Guid caisseId, List<HistoriqueOperation> listeHistorique, CommonCst.EtatSynchro etatSynchroId, out BusinessResult br)
        {
            // Stores a waiting document for a till and its operation history in one session. The
            // history save opens its own nested session.
            Requires.NotNull(doc, nameof(doc));

            br = new BusinessResult();
            BusinessResult businessResultInterne;

            // Début transaction
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DocumentDAL)))
            {
                DocumentDAL.SauverDocumentAttente(doc, caisseId, br);
                // Si le HistoriqueOpération a aussi un attribut pour l'état de la synchro métier de l'application Point de Caisse idEtatSynchro, alors il est nécessaire d'ajouter 
                // dans ce service la variable de sortie 'Etat' pour l'état de synchronisation METIER du document mis à Attente et qui sera envoyée à la sauvegarde éventuelle d'un document attente
                // et historique.
                if (br.IsSuccess)
                {
                    // The history is saved only after the waiting document was stored without
                    // error.
                    businessResultInterne = SauverHistoriqueOperationDocument(listeHistorique, doc.SocieteId, doc.SiteId, etatSynchroId);
                    br.Merge(businessResultInterne);
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode pour vider la table des documents en attente
        /// </summary>
        /// <param name="caisseId">id de la caisse</param>
        /// <param name="br">résultat</param>
        public void PurgerDocumentAttente(Guid caisseId, out BusinessResult br)
        {
            br = new BusinessResult();
            DocumentDAL.PurgerDocumentAttente(caisseId, br);
        }

        /// <summary>
        /// Méthode pour récupèrer le nombre de docs en attente
        /// </summary>
        /// <param name="caisseId">id de la caisse pour laquelle on veut le nombre de docs en attente</param>
        /// <param name="br">résultat</param>
        /// <returns>le nb de doc en attente</returns>
        public int DonnerNombreDocumentAttente(Guid caisseId, out BusinessResult br)
        {
            br = new BusinessResult();
            return DocumentDAL.DonnerNombreDocumentAttente(caisseId, br);
        }

        #endregion

        #region ChargerParNrTypDocSocie
        /// <summary>
        /// Pour charger un document par son code typ doc et numero et soci
        /// </summary>
        /// <param name="nr">numéro du document</param>
        /// <param name="typDoc">type du document</param>
        /// <param name="socie">société du document</param>
        /// <param name="businessResult">résultat de la méthode</param>
        /// <returns>le document s'il existe, sinon renvoi null</returns>
        private static Document ChargerParNrTypDocSocie(string nr, string typDoc, string socie, out BusinessResult businessResult)
        {
            // Loads by number, type code and company code. It returns null when nothing matches.
            businessResult = new BusinessResult();
            return DocumentDAL.ChargerParNrTypDocSocie(nr, typDoc, socie, businessResult);
        }
        #endregion

        #region DonnerMvtComptaMatDetailIdSuivantDocDetailId
        /// <summary>
        /// Renvoi le MvtComptaMatDetailId suivant le DocDetailId passé en paramètre (utile pour les liens Doc-OF)
        /// </summary>
        /// <param name="documentId">Le document concerné</param>
        /// <param name="nrLigne">Le numéro de la ligne</param>
        /// <param name="businessResult">résultat de la méthode</param>
        /// <returns>le MvtComptaMatDetailId associé</returns>
        public Guid DonnerMvtComptaMatDetailIdSuivantDocDetailId(Guid documentId, int nrLigne, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return DocumentDAL.DonnerMvtComptaMatDetailIdSuivantDocDetailId(documentId, nrLigne, businessResult);
        }
        #endregion

        #region Suppression des titres mvt

        /// <summary>
        /// Collects the distinct movement title ids reached through the lines' accounting detail
        /// ids, then deletes each title that can be deleted. Example: three lines where two share
        /// one title give at most two ids. A document without lines does nothing.
        /// </summary>
        private static void SupprimerTitresMouvement(Document document, BusinessResult businessResult)
        {

            if (document.Details.Count > 0)
            {
                List<Guid> listeTitreMvtId = new List<Guid>();
                foreach (var docDetail in document.Details)
                {
                    if (businessResult.IsSuccess)
                    {
                        if (!GuidHelper.IsNullOrEmpty(docDetail.MvtComptaMatDetailId))
                        {
                            Guid? titreMvtId = TitreMouvementDAL.ObtenirTitreMvtIdSuivantMvtComptaMatDetailId((Guid)docDetail.MvtComptaMatDetailId, businessResult);
                            if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(titreMvtId) && !listeTitreMvtId.Contains((Guid)titreMvtId))
                            {
                                listeTitreMvtId.Add((Guid)titreMvtId);
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess && listeTitreMvtId.Count > 0)
                {
                    businessResult.Merge(SupprimerTitreMvtSiSuppressionPossible(listeTitreMvtId));
                }
            }
        }

        /// <summary>
        /// Titles are processed in list order, and the loop stops at the first failure.
        /// </summary>
        private static BusinessResult SupprimerTitreMvtSiSuppressionPossible(List<Guid> listeTitreMvtId)
        {
            BusinessResult businessResult = new BusinessResult();
            TitreMouvementService titreMouvementService = new TitreMouvementService();

            foreach (Guid unTitreMvtId in listeTitreMvtId)
            {
                titreMouvementService.SupprimerTitreMvtSiSuppressionPossible(unTitreMvtId, false, out BusinessResult businessResultInterne);
                businessResult.Merge(businessResultInterne);
                if (!businessResult.IsSuccess)
                {
                    break;
                }
            }

            return businessResult;
        }

        #endregion

        #region Recalage des liens doc detail
        /// <summary>
        /// For each line linked to an accounting detail, looks up the title details of its origin
        /// and destination accounting details. Only lines where at least one title detail exists
        /// produce an entry.
        /// </summary>
        private static List<InfosLieesDocDetail> GetInfosLieesDocDetail(Document document, BusinessResult businessResult)
        {
            var listeInfosLieesDocDetail = new List<InfosLieesDocDetail>();

            TitreMouvementService titreMouvementService = null;
            foreach (var unDocDetail in document.Details)
            {
                if (businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(unDocDetail.MvtComptaMatDetailId))
                {
                    if (titreMouvementService == null)
                    {
                        titreMouvementService = new TitreMouvementService();
                    }

                    //Recupere le titre Mvt Logement si il existe
                    Guid? titreMvtDetailOrigine = titreMouvementService.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId((Guid)unDocDetail.MvtComptaMatDetailId, out var businessResultInterne);
                    businessResult.Merge(businessResultInterne);


                    //Recupere le titre Mvt Produit si il existe
                    //Le titre Mvt est retrouvé à partir du MvtComptaMatDetailId
                    Guid? titreMvtDetailDest = titreMouvementService.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId((Guid)unDocDetail.MvtComptaMatDetailDestId, out businessResultInterne);
                    businessResult.Merge(businessResultInterne);


                    if (businessResult.IsSuccess)
                    {
                        if (!GuidHelper.IsNullOrEmpty(titreMvtDetailOrigine) || !GuidHelper.IsNullOrEmpty(titreMvtDetailDest))
                        {
                            InfosLieesDocDetail unInfosLieesDocDetail = new InfosLieesDocDetail();
                            unInfosLieesDocDetail.DocDetailId = unDocDetail.Id;
                            unInfosLieesDocDetail.NrDoc = document.NrDocument;
                            unInfosLieesDocDetail.TypDoc = document.TypeDocument;
                            unInfosLieesDocDetail.NrLigne = unDocDetail.NrLigne;
                            unInfosLieesDocDetail.TitreMvtDetailOrigineId = titreMvtDetailOrigine;
                            unInfosLieesDocDetail.TitreMvtDetailDestId = titreMvtDetailDest;
                            listeInfosLieesDocDetail.Add(unInfosLieesDocDetail);
                        }
                    }
                }
            }


            return listeInfosLieesDocDetail;
        }

        /// <summary>
        /// Rebuilds the title detail links on a newly built accounting movement from the stored
        /// document's lines. Matching goes from stored line id to new line, and from the new line's
        /// accounting detail ids to the movement's details. Details that are not found are left
        /// unchanged.
        /// </summary>
        private static void RecablerInfosLieesDocDetail(Document docActuel, Document documentASauver, MvtComptaMat mvtComptaMat, BusinessResult businessResult)
        {
            List<InfosLieesDocDetail> listeInfosLieesDocDetail = GetInfosLieesDocDetail(docActuel, businessResult);

            if (businessResult.IsSuccess && listeInfosLieesDocDetail.Count > 0)
            {
                foreach (InfosLieesDocDetail unInfosLieesDocDetail in listeInfosLieesDocDetail)
                {
                    DocDetail unDocDetail = documentASauver.Details.Find(p => GuidHelper.IsEqual(p.Id, unInfosLieesDocDetail.DocDetailId));
                    if (unDocDetail != null)
                    {
                        if (!GuidHelper.IsNullOrEmpty(unDocDetail.MvtComptaMatDetailId))
                        {
                            MvtComptaMatDetail mvtdetailOrigine = mvtComptaMat.Details.Find(p => GuidHelper.IsEqual(p.Id, (Guid)unDocDetail.MvtComptaMatDetailId));
                            if (mvtdetailOrigine != null)
                            {
                                mvtdetailOrigine.TitreMvtDetailId = unInfosLieesDocDetail.TitreMvtDetailOrigineId;
                            }
                        }

                        if (!GuidHelper.IsNullOrEmpty(unDocDetail.MvtComptaMatDetailDestId))
                        {
                            MvtComptaMatDetail mvtdetailDest = mvtComptaMat.Details.Find(p => GuidHelper.IsEqual(p.Id, (Guid)unDocDetail.MvtComptaMatDetailDestId));
                            if (mvtdetailDest != null)
                            {
                                mvtdetailDest.TitreMvtDetailId = unInfosLieesDocDetail.TitreMvtDetailDestId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a link entry for each line that names an origin document number, type and line
        /// number above zero. The document must also have a company. Origin documents are loaded
        /// once each and collected in listeDocumentsOrigine, and the two flags report whether any
        /// loaded origin has a stock or an accounting movement.
        /// </summary>
        private static List<InfosLieesDocDetail> GetInfosLieesDocDetailSuiteTransfert(Document documentASauver, out bool contientMvtStock, out bool contientMvtComptaMat, out List<Document> listeDocumentsOrigine, BusinessResult businessResult)
        {
            contientMvtStock = false;
            contientMvtComptaMat = false;

            listeDocumentsOrigine = new List<Document>();
            List<InfosLieesDocDetail> listeInfosLieesDocDetail = new List<InfosLieesDocDetail>();

            TitreMouvementService titreMouvementService = null;
            foreach (var unDocDetail in documentASauver.Details)
            {
                if (businessResult.IsSuccess)
                {
                    if (!string.IsNullOrEmpty(unDocDetail.OriNrDoc) && !string.IsNullOrEmpty(unDocDetail.OriTypDoc) && !GuidHelper.IsNullOrEmpty(documentASauver.SocieteId) && unDocDetail.OriNrLigne > 0)
                    {
                        Document document = ChargerDocOrigine(documentASauver, ref contientMvtStock, ref contientMvtComptaMat, listeDocumentsOrigine, businessResult, unDocDetail);

                        DocDetail unDocDetailOrigine = null;
                        if (businessResult.IsSuccess && document != null)
                        {
                            // The origin line is found by line number. When several share a
                            // number, the first match is used.
                            unDocDetailOrigine = document.Details.Find(p => p.NrLigne == unDocDetail.OriNrLigne);
                        }

                        if (businessResult.IsSuccess && unDocDetailOrigine != null)
                        {
                            businessResult.Merge(RecupererTitreMvt(titreMouvementService, unDocDetailOrigine, out Guid? titreMvtDetailOrigineId, out Guid? titreMvtDetailDestId));

                            if (businessResult.IsSuccess)
                            {
                                RemplirInfosLieesDocDetail(listeInfosLieesDocDetail, unDocDetail, document, unDocDetailOrigine, titreMvtDetailOrigineId, titreMvtDetailDestId);
                            }
                        }
                    }
                }
            }

            return listeInfosLieesDocDetail;
        }

        private static Document ChargerDocOrigine(Document documentASauver, ref bool contientMvtStock, ref bool contientMvtComptaMat, List<Document> listeDocumentsOrigine, BusinessResult businessResult, DocDetail unDocDetail)
        {
            // Origin documents already loaded are matched on number, converted type and company
            // id, so several lines from the same origin cause a single load.
            Document document = listeDocumentsOrigine.Find(p => object.Equals(p.NrDocument, unDocDetail.OriNrDoc) && p.TypeDocument == DocumentRules.ConvertTypeDocument(unDocDetail.OriTypDoc) && GuidHelper.IsEqual(p.SocieteId, documentASauver.SocieteId));
            if (document == null)
            {
                // The store lookup uses the company code, while the cache above matches on company
                // id.
                document = ChargerParNrTypDocSocie(unDocDetail.OriNrDoc, unDocDetail.OriTypDoc, documentASauver.SocieteCode, out var businessResultInterne);
                businessResult.Merge(businessResultInterne);

                if (businessResult.IsSuccess && document != null)
                {
                    listeDocumentsOrigine.Add(document);
                    // The flags are set only when a document is first loaded. A cached hit does
                    // not change them.
                    if (!contientMvtStock && !GuidHelper.IsNullOrEmpty(document.MvtStockId))
                    {
                        contientMvtStock = true;
                    }
                    if (!contientMvtComptaMat && !GuidHelper.IsNullOrEmpty(document.MvtComptaMatId))
                    {
                        contientMvtComptaMat = true;
                    }
                }
            }

            return document;
        }

        /// <summary>
        /// Looks up the title details of the origin and destination accounting details of an origin
        /// line. Both stay null when the line has neither detail id.
        /// </summary>
        private static BusinessResult RecupererTitreMvt(TitreMouvementService titreMouvementService, DocDetail unDocDetailOrigine, out Guid? titreMvtDetailOrigineId, out Guid? titreMvtDetailDestId)
        {
            BusinessResult businessResult = new BusinessResult();
            titreMvtDetailOrigineId = null;
            titreMvtDetailDestId = null;

            if (!GuidHelper.IsNullOrEmpty(unDocDetailOrigine.MvtComptaMatDetailId) || !GuidHelper.IsNullOrEmpty(unDocDetailOrigine.MvtComptaMatDetailDestId))
            {
                if (titreMouvementService == null)
                {
                    titreMouvementService = new TitreMouvementService();
                }

                titreMvtDetailOrigineId = titreMouvementService.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId((Guid)unDocDetailOrigine.MvtComptaMatDetailId, out var businessResultInterne);
                businessResult.Merge(businessResultInterne);

                titreMvtDetailDestId = titreMouvementService.ObtenirTitreMvtDetailIdSuivantMvtComptaMatDetailId((Guid)unDocDetailOrigine.MvtComptaMatDetailDestId, out businessResultInterne);
                businessResult.Merge(businessResultInterne);
            }

            return businessResult;
        }

        /// <summary>
        /// DocDetailId holds the origin line id, and DocDetailIdDestination holds the new line id.
        /// The entry is added even when the origin line has no accounting detail. Packing transfer
        /// and duplication still use it then, but the movement and title fields stay null.
        /// </summary>
        private static void RemplirInfosLieesDocDetail(List<InfosLieesDocDetail> listeInfosLieesDocDetail, DocDetail unDocDetail, Document unDocumentOrigine, DocDetail unDocDetailOrigine, Guid? titreMvtDetailOrigineId, Guid? titreMvtDetailDestId)
        {
            InfosLieesDocDetail infosLieesDocDetail = new InfosLieesDocDetail();
            infosLieesDocDetail.DocDetailId = unDocDetailOrigine.Id;
            infosLieesDocDetail.DocDetailIdDestination = unDocDetail.Id;
            infosLieesDocDetail.NrDoc = unDocumentOrigine.NrDocument;
            infosLieesDocDetail.TypDoc = unDocumentOrigine.TypeDocument;
            infosLieesDocDetail.NrLigne = unDocDetailOrigine.NrLigne;

            if (!GuidHelper.IsNullOrEmpty(unDocDetailOrigine.MvtComptaMatDetailId) || !GuidHelper.IsNullOrEmpty(unDocDetailOrigine.MvtComptaMatDetailDestId))
            {
                infosLieesDocDetail.MvtComptaMatDetailId = unDocDetailOrigine.MvtComptaMatDetailId;
                infosLieesDocDetail.MvtComptaMatDetailDestId = unDocDetailOrigine.MvtComptaMatDetailDestId;
                infosLieesDocDetail.TitreMvtDetailOrigineId = titreMvtDetailOrigineId;
                infosLieesDocDetail.TitreMvtDetailDestId = titreMvtDetailDestId;
            }

            listeInfosLieesDocDetail.Add(infosLieesDocDetail);
        }

        /// <summary>
        /// For entries carrying accounting detail ids, copies them onto the destination line found
        /// through DocDetailIdDestination. The origin line id goes into the returned list, and
        /// InternalSauver unlinks those lines before saving.
        /// </summary>
        private static void RecablerInfosLieesDocDetailSuiteTransfertTotal(Document documentASauver, List<InfosLieesDocDetail> listeInfosLieesDocDetail, out List<Guid> listeDocDetailIdADecabler, BusinessResult businessResult)
        {
            listeDocDetailIdADecabler = new List<Guid>();

            if (businessResult.IsSuccess && listeInfosLieesDocDetail.Count > 0)
            {
                foreach (var unInfosLieesDocDetail in listeInfosLieesDocDetail)
                {
                    if (!GuidHelper.IsNullOrEmpty(unInfosLieesDocDetail.MvtComptaMatDetailId) || !GuidHelper.IsNullOrEmpty(unInfosLieesDocDetail.MvtComptaMatDetailDestId))
                    {

                        DocDetail unDocDetail = documentASauver.Details.Find(p => GuidHelper.IsEqual(p.Id, unInfosLieesDocDetail.DocDetailIdDestination));
                        if (unDocDetail != null)
                        {
                            unDocDetail.MvtComptaMatDetailId = (Guid)unInfosLieesDocDetail.MvtComptaMatDetailId;
                            unDocDetail.MvtComptaMatDetailDestId = (Guid)unInfosLieesDocDetail.MvtComptaMatDetailDestId;
                            listeDocDetailIdADecabler.Add(unInfosLieesDocDetail.DocDetailId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the accounting movement and enters the customs counter of each of its details. A
        /// counter failure does not stop the remaining details, and all errors are merged.
        /// </summary>
        private static void InscrireCompteurDouane(Guid mvtComptaMatId, MvtComptaMatService mvtComptaMatService, BusinessResult businessResult)
        {
            if (mvtComptaMatService == null)
            {
                mvtComptaMatService = new MvtComptaMatService();
            }

            MvtComptaMat unMvtComptaMat = mvtComptaMatService.ChargerMvtComptaMat(mvtComptaMatId, out var businessResultInterne);
            businessResult.Merge(businessResultInterne);

            if (businessResult.IsSuccess && unMvtComptaMat != null)
            {
                TitreMouvementService titreMouvementService = new TitreMouvementService();
                foreach (MvtComptaMatDetail unMvtComptaMatDetail in unMvtComptaMat.Details)
                {
                    titreMouvementService.InscrireCompteurDouane(unMvtComptaMatDetail.Id, out businessResultInterne);
                    businessResult.Merge(businessResultInterne);
                }
            }
        }

        #endregion

        #region GetDocumentId
        /// <summary>
        /// Retourne l'id d'un document
        /// </summary>
        /// <param name="nr">Numéro du document</param>
        /// <param name="typDoc">Le type du document</param>
        /// <param name="societeCode">Le code de la societe</param>
        /// <param name="br">résultat de la méthode</param>
        /// <returns>l'id du document, s'il existe</returns>
        public Guid GetDocumentId(string nr, string typDoc, string societeCode, out BusinessResult br)
        {
            br = new BusinessResult();
            return DocumentDAL.GetDocumentId(nr, typDoc, societeCode, br);
        }
        #endregion

        #region ChargerListeDocumentParId

        /// <summary>
        /// Charge une liste de documents à partir d'une liste d'Id passée en paramètre
        /// </summary>
        /// <param name="listeId">La liste des ids des documents à charger</param>
        /// <param name="documentChargement">Permet d'indiquer le niveau de chargement souhaité pour les documents</param>
        /// <param name="documentDetailChargement">Permet d'indiquer le niveau de chargement souhaité pour les détails des documents</param>
        /// <param name="br">résultat de la méthode</param>
        /// <returns>La liste des documents chargés</returns>
        public List<DocumentBase> ChargerListeDocumentBaseParId(List<Guid> listeId, DocumentChargementEnum documentChargement, DocumentDetailChargementEnum documentDetailChargement, out BusinessResult br)
        {
            br = new BusinessResult();
            return DocumentDAL.ChargerListeDocumentBaseParId(listeId, documentChargement, documentDetailChargement, br);
        }

        #endregion

        #region ObtenirDocumentParSSCC
        /// <summary>
        /// Renvoi les documents liés à un SSCC
        /// </summary>
        /// <param name="sscc">le sscc</param>
        /// <param name="br">résultat</param>
        /// <returns>Le dictionnaire de liens du sscc: documentId, docDetailId</returns>
        public Dictionary<Guid, Guid> ObtenirDocumentParSSCC(string sscc, out BusinessResult br)
        {
            br = new BusinessResult();
            return DocumentDAL.ObtenirDocumentParSSCC(sscc, br);
        }
        #endregion

        #region AjouterMvtStockMetierDetail

        /// <summary>
        /// Writes a business stock record for each line and each deposit, keyed by its own id.
        /// Unless stock regeneration is skipped, a container record is added for every container of
        /// a line. Each container record receives the line's full volume, so a 100-unit line with
        /// two containers gives two records of 100. Errors are merged, and the loop keeps going.
        /// </summary>
        private static BusinessResult AjouterMvtStockMetierDetail(Document document, bool ignorerRegenerationStock)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (DocDetail docDetail in document.Details)
            {
                businessResult.Merge(new MvtStockMetierService().SauverMvtStockMetierDetail(docDetail.Id));

                if (businessResult.IsSuccess && !ignorerRegenerationStock)
                {
                    foreach (Guid contenantId in docDetail.Produit.ListeContenantId)
                    {
                        MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant();
                        mvtStockMetierDetailContenant.MvtStockMetierDetailId = docDetail.Id;
                        mvtStockMetierDetailContenant.ContenantId = contenantId;
                        mvtStockMetierDetailContenant.Volume = docDetail.Volume;

                        businessResult.Merge(new MvtStockMetierService().SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));
                    }
                }
            }

            foreach (DocDetailConsigne docDetailConsigne in document.Consignes)
            {
                businessResult.Merge(new MvtStockMetierService().SauverMvtStockMetierDetail(docDetailConsigne.Id));
            }

            return businessResult;
        }
        #endregion

        #region SupprimerMvtStockMetierDetail

        /// <summary>
        /// Removes the business stock records of every line and deposit. The document's stock
        /// movement id and the deletion-mode flag are passed along with each id.
        /// </summary>
        private static BusinessResult SupprimerMvtStockMetierDetail(Document unDocument, bool enModeSuppression)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (DocDetail docDetail in unDocument.Details)
            {
                businessResult.Merge(new MvtStockMetierService().SupprimerMvtStockMetierDetail(docDetail.Id, unDocument.MvtStockId, enModeSuppression));
            }

            foreach (DocDetailConsigne docDetailConsigne in unDocument.Consignes)
            {
                businessResult.Merge(new Stock.MvtStockMetierService().SupprimerMvtStockMetierDetail(docDetailConsigne.Id, unDocument.MvtStockId, enModeSuppression));
            }

            return businessResult;
        }
        #endregion

        #region SynchroniserDocumentVrac
        /// <summary>
        /// Sauvegarde l'association container à produit en mode vrac en date de fin de document
        /// </summary>
        /// <param name="synchroCuveElement">élément avec la synchro</param>
        /// <returns>le résultat avec si il y a eu des erreurs ou pas</returns>
        public BusinessResult SynchroniserDocumentVrac(SynchroCuveElement synchroCuveElement)
        {
            // For each container of the synchronised element, finds the content at the document
            // date, either through the container or through the content pile id when one is given.
            // It then saves an entry intervention into that content. After the first error, the
            // loop returns at the start of the next iteration.
            Requires.NotNull(synchroCuveElement, nameof(synchroCuveElement));
            BusinessResult result = new BusinessResult();

            foreach (var leConteant in synchroCuveElement.ContenantsDetails)
            {
                if (!result.IsSuccess)
                {
                    return result;
                }
                if (!GuidHelper.IsNullOrEmpty(leConteant.ContenantId))
                {
                    Contenu leContenuExistant = null;
                    //Récupére le container à la date de fin du document
                    if (GuidHelper.IsNullOrEmpty(leConteant.ContenuPileId))
                    {
                        leContenuExistant = ServiceModel.SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenuParContenantIdEnDate(leConteant.ContenantId, synchroCuveElement.DocumentSynchro.DateDocument, out var businessResultInterne);
                        result.Merge(businessResultInterne);
                    }
                    else
                    {
                        leContenuExistant = ServiceModel.SharedServiceProviderHelper<IContenuService>.Instance.ChargerContenu(leConteant.ContenuPileId.Value, synchroCuveElement.DocumentSynchro.DateDocument, out var businessResultInterne);
                        result.Merge(businessResultInterne);
                    }

                    //Si il est récupéré, on doit faire des intervention de type entrée
                    if (result.IsSuccess && leContenuExistant != null && !GuidHelper.IsNullOrEmpty(leContenuExistant.Id))
                    {
                        //on fait une intervention d'entrée
                        Intervention uneIntervention = DocumentTransformation.DocumentVersIntervention(leContenuExistant.Id, synchroCuveElement, leConteant.Volume);
                        if (leContenuExistant.HeureCreation != null)
                        {
                            // The intervention is timed one minute after the creation of the
                            // content it enters. Example: a content created at 10:00 gives an
                            // intervention at 10:01.
                            uneIntervention.Heure = leContenuExistant.HeureCreation.Value.AddMinutes(1);
                        }
                        DonneesAnnexesIntervention donneesAnnexes = new DonneesAnnexesIntervention();
                        InfosIntervDetail uneInfosIntervDetail = DocumentTransformation.ValoriserInfosIntervDetailDestination(uneIntervention.EntreeStock.Destinations[0], leConteant.ProduitId, leConteant.MillesimeId, leConteant.ModeleBarriqueId, leConteant.TempsPassages);
                        donneesAnnexes.DictionnaireInfosIntervention.Add(uneInfosIntervDetail.IntervDetailId, uneInfosIntervDetail);
                        var donnees = ServiceModel.SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(uneIntervention, donneesAnnexes);
                        result.Merge(donnees);
                        if (result.IsSuccess && donnees.Value != null && donnees.Value.Intervention.EntreeStock != null)
                        {
                            //on paramètre le container avec le nouveau mvt détail pour MAJ le contenu par la suite
                            leConteant.ContenuPileId = donnees.Value.Intervention.EntreeStock.Destinations.FirstOrDefault().ContenuApresMvtId;
                        }
                    }
                }
            }

            return result;
        }
        #endregion

        #region SynchroniserDocument
        /// <summary>
        /// Méthode pour permettre la synchronisation d'un document ERP
        /// </summary>
        /// <param name="synchroCuveElement">le document source ERP a utiliser</param>
        /// <returns>le résultat de la méthode avec les infos à afficher ou à prendre en compte</returns>
        public BusinessResult SynchroniserDocument(SynchroCuveElement synchroCuveElement)
        {
            // Loads the document, adjusts the first bottle lot's code when needed and saves the
            // related cellar data. Only the first element of LotBouteilles is checked and renamed.
            Requires.NotNull(synchroCuveElement, nameof(synchroCuveElement));
            BusinessResult result = new BusinessResult();

            //Récupère le document de l'id
            Document leDocumentChargé = Charger(synchroCuveElement.DocumentSynchro.DocumentId, out var intBusinessResult);
            result.Merge(intBusinessResult);

            if (!result.IsSuccess)
            {
                return result;
            }

            //Récupère les code bouteilles similaires en base => s'il existe regarde si codebouteille ET condibouteille ET notreref sont pareil pour transmettre le message d'avertissement dans le result
            var existeCodeBouteille = ServiceModel.SharedServiceProviderHelper<ILotBouteillesService>.Instance.ExisterCodeContenant(synchroCuveElement.LotBouteilles.FirstOrDefault().Code, out var maxCode);
            result.Merge(existeCodeBouteille);

            if (result.IsSuccess && existeCodeBouteille.Value)
            {
                var existeControle = ServiceModel.SharedServiceProviderHelper<ILotBouteillesService>.Instance.ControlerLotBouteillesCondiBtEtCode(synchroCuveElement.LotBouteilles.FirstOrDefault());
                result.Merge(existeControle);
                if (!result.IsSuccess)
                {
                    return result;
                }
                if (existeControle.Value != null)
                {
                    // When the control's first entry is false, the code is made unique by
                    // appending the next number. Example: code "ABC" with a highest existing
                    // suffix of 4 becomes "ABC_5".
                    if (!existeControle.Value.FirstOrDefault().Key)
                    {
                        //On modifie le code du produit ici pour le contenant
                        synchroCuveElement.LotBouteilles.FirstOrDefault().Code += "_" + (maxCode + 1);
                    }
                }
            }

            result.Merge(SauverDonneesLieesCuverie(synchroCuveElement, leDocumentChargé));
            return result;
        }

        /// <summary>
        /// Converts the document into a bottle lot and checks that the lot can be changed for the
        /// document's vintage, cuvée, product and date. It then saves the lot, creating it or
        /// adjusting its quantity, and records an entry intervention into the lot whose id comes
        /// back first.
        /// </summary>
        private static BusinessResult SauverDonneesLieesCuverie(SynchroCuveElement synchroCuveElement, Document document)
        {
            BusinessResult result = new BusinessResult();

            //Récupère le contenant (info de bridage)
            var lauLotBouteille = DocumentTransformation.DocumentVersLotBouteille(synchroCuveElement, document);
            List<LotBouteilles> listLauLotBouteille = new List<LotBouteilles>();
            listLauLotBouteille.Add(lauLotBouteille);
            //ControlerPossibiliteModificationLotBouteilles
            result.Merge(ServiceModel.SharedServiceProviderHelper<ILotBouteillesService>.Instance.ControlerPossibiliteModificationLotBouteilles(lauLotBouteille, synchroCuveElement.DocumentSynchro.MillesimeId, synchroCuveElement.DocumentSynchro.CuveeId, synchroCuveElement.ProduitId, synchroCuveElement.DocumentSynchro.DateDocument));
            if (!result.IsSuccess)
            {
                return result;
            }

            //Sauvegarde du lot de bouteilles : si il n'existe pas en base => crée ce lot, sinon modifie la quantité dans le lot.
            var resSauverLotBouteille = ServiceModel.SharedServiceProviderHelper<ILotBouteillesService>.Instance.SauverLotBouteilles(listLauLotBouteille, synchroCuveElement.DocumentSynchro.DateDocument);
            result.Merge(resSauverLotBouteille);
            // The intervention is created only when the save returned at least one lot with a
            // non-empty id.
            if (result.IsSuccess && resSauverLotBouteille.Value.Any())
            {

                Guid leIdLotBouteille = resSauverLotBouteille.Value.FirstOrDefault().Key;
                if (!GuidHelper.IsNullOrEmpty(leIdLotBouteille))
                {
                    //Crée l'intervention
                    Intervention uneIntervention = DocumentTransformation.DocumentVersIntervention(leIdLotBouteille, synchroCuveElement, null);

                    DonneesAnnexesIntervention donneesAnnexes = new DonneesAnnexesIntervention();
                    InfosIntervDetail uneInfosIntervDetail = DocumentTransformation.ValoriserInfosIntervDetailDestination(uneIntervention.EntreeStock.Destinations[0], synchroCuveElement.ProduitId, synchroCuveElement.DocumentSynchro.MillesimeId, null, synchroCuveElement.TempsPassageLotBouteilles);
                    donneesAnnexes.DictionnaireInfosIntervention.Add(uneInfosIntervDetail.IntervDetailId, uneInfosIntervDetail);
                    var donnees = ServiceModel.SharedServiceProviderHelper<IInterventionService>.Instance.SauverIntervention(uneIntervention, donneesAnnexes);

                    result.Merge(donnees);

                }
            }
            return result;
        }
        #endregion


        #region ChargerListeDocumentSupprime
        /// <summary>
        /// Pour charger la liste des documents supprimés
        /// </summary>
        /// <returns>le résultat de la méthode</returns>
        public BusinessResult<List<DocumentSupprimeListe>> ChargerListeDocumentSupprime()
        {
            return DocumentDAL.ChargerListeDocumentSupprime();
        }
        #endregion

        #region SauverDocumentSupprime

        /// <summary>
        /// Sauvegarde un document supprimé
        /// </summary>
        /// <param name="documentAEnregistrer">Le document à sauver</param>
        /// <param name="siteId">L'identifiant du site en cours</param>
        /// <returns>le résultat avec si il y a eu des erreurs ou pas</returns>
        public BusinessResult SauverDocumentSupprime(DocumentSupprimeListe documentAEnregistrer, Guid siteId)
        {
            // Wraps a single deleted document into a list, so it follows the same path as a batch.
            return SauverListeDocumentSupprime(new List<DocumentSupprimeListe>() { documentAEnregistrer }, siteId);
        }

        /// <summary>
        /// Sauvegarde une liste de document supprimé
        /// </summary>
        /// <param name="listeDocumentsAEnregistrer">La liste des documents à sauver</param>
        /// <param name="siteId">L'identifiant du site en cours</param>
        /// <returns>le résultat avec si il y a eu des erreurs ou pas</returns>
        public BusinessResult SauverListeDocumentSupprime(List<DocumentSupprimeListe> listeDocumentsAEnregistrer, Guid siteId)
        {
            // Saves deleted-document records and their integrity records in one session. Missing
            // company ids are resolved from the company code, and the TTC and VAT amounts are
            // rounded before the save.
            Requires.NotNull(listeDocumentsAEnregistrer, nameof(listeDocumentsAEnregistrer));
            BusinessResult businessResult = new BusinessResult();

            //Début transac
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                //Récupèrer l'id de la sociéte facturante à partir du code
                foreach (var docAEnreg in listeDocumentsAEnregistrer)
                {
                    if (!docAEnreg.SocieteCode.IsNullOrEmptyWithTrim() && GuidHelper.IsNullOrEmpty(docAEnreg.SocieteId))
                    {
                        var leResultat = new EntrepriseFacturanteService().ChargerEntrepriseFacturanteParCode(docAEnreg.SocieteCode);
                        businessResult.Merge(leResultat);

                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                        docAEnreg.SocieteId = leResultat.Value.Id;
                    }

                    // Amounts are rounded before saving, so the stored record and the integrity
                    // record built from it hold the same values.
                    docAEnreg.MontantTTC = MathHelper.ArrondirDecimal(docAEnreg.MontantTTC);
                    docAEnreg.MontantTVA = MathHelper.ArrondirDecimal(docAEnreg.MontantTVA);
                }

                businessResult.Merge(DocumentDAL.SauverListeDocumentSupprime(listeDocumentsAEnregistrer));

                // Integrity records are written in ascending order of deletion date, whatever
                // order the caller used.
                listeDocumentsAEnregistrer = listeDocumentsAEnregistrer.OrderBy(x => x.DateSuppression).ToList();
                ControleIntegriteService controleIntegriteService = new ControleIntegriteService();
                Requires.NotNull(listeDocumentsAEnregistrer, nameof(listeDocumentsAEnregistrer));
                foreach (var docEnreg in listeDocumentsAEnregistrer)
                {
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }

                    ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime = ControleIntegriteRules.CreerControleIntegriteDocumentSupprimeDepuisDocumentSupprimeListe(docEnreg, siteId);
                    businessResult.Merge(controleIntegriteService.SauverControleIntegriteDocumentSupprime(controleIntegriteDocumentSupprime));
                }

                //fin de transac
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        #endregion

        #region Transfert liens entre document et les hitstoriques de reception de connecteur
        /// <summary>
        /// Points the connector reception history of each origin document at the destination
        /// document. Errors are merged, and every origin is still processed.
        /// </summary>
        private static void TransfererLienDocumentHistoriqueReceptionConnecteur(List<Guid> listeIdDocumentsOrigine, Guid documentId, BusinessResult br)
        {
            if (listeIdDocumentsOrigine.Count == 0)
            {
                return;
            }

            ConnecteurService connecteurService = new ConnecteurService();
            foreach (Guid documentIdOrigine in listeIdDocumentsOrigine)
            {
                BusinessResult businessResult = connecteurService.ModifierDocumentDansHistoriqueReceptionConnecteur(documentIdOrigine, documentId);
                br.Merge(businessResult);
            }
        }

        /// <summary>
        /// Copies the connector reception history of each origin document for the destination
        /// document, leaving the origin rows in place.
        /// </summary>
        private static void DupliquerLienDocumentHistoriqueReceptionConnecteur(List<Guid> listeIdDocumentsOrigine, Guid documentId, BusinessResult br)
        {
            if (listeIdDocumentsOrigine.Count == 0)
            {
                return;
            }

            ConnecteurService connecteurService = new ConnecteurService();
            foreach (Guid documentIdOrigine in listeIdDocumentsOrigine)
            {
                BusinessResult businessResult = connecteurService.DupliquerHistoriqueReceptionConnecteurPourDocument(documentIdOrigine, documentId);
                br.Merge(businessResult);
            }
        }

        #endregion

        #region SauverHistoriqueOperationDocument
        /// <summary>
        /// Sauvegarde d'un point de caisse
        /// </summary>
        /// <param name="listeHistoriqueOperation">le point de caisse</param>
        /// <param name="entrepriseFacturanteId">l'entreprise facturante</param>
        /// <param name="siteId">le site</param>
        /// <param name="etatSynchroId">Etat de synchronisation METIER du document</param>
        /// <returns>le resultat de l'appel</returns>
        public BusinessResult SauverHistoriqueOperationDocument(List<HistoriqueOperation> listeHistoriqueOperation, Guid entrepriseFacturanteId, Guid siteId, CommonCst.EtatSynchro etatSynchroId)
        {
            // Splits the operation history by subtype and rounds the amounts. It saves the
            // document entries, then the line entries, then the property changes on documents and
            // on lines, and finally the matching integrity records, all in one session that
            // completes only when every step succeeds.
            BusinessResult businessResult = new BusinessResult();

            //Début de transaction
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(DocumentDAL)))
            {
                //Sauvegarde du document
                List<HistoriqueOperationMetaDocument> listeHistoOpMetaDoc = listeHistoriqueOperation.OfType<HistoriqueOperationMetaDocument>().ToList();
                List<HistoriqueOperationMetaDocDetail> listeHistoOpMetaDocDetail = listeHistoriqueOperation.OfType<HistoriqueOperationMetaDocDetail>().ToList();
                List<HistoriqueOperationSurProprieteDocument> listeHistoOpSurProprieteDoc = listeHistoriqueOperation.OfType<HistoriqueOperationSurProprieteDocument>().ToList();
                List<HistoriqueOperationSurProprieteDocDetail> listeHistoOpSurProprieteDocDtl = listeHistoriqueOperation.OfType<HistoriqueOperationSurProprieteDocDetail>().ToList();

                #region Arrondis
                if (listeHistoOpMetaDoc != null)
                {
                    foreach (HistoriqueOperationMetaDocument unHistoOpMetaDoc in listeHistoOpMetaDoc)
                    {
                        if (unHistoOpMetaDoc.HistoriqueDocument != null)
                        {
                            // Discount rates and unit values are rounded to four decimals and
                            // monetary amounts with ArrondirDecimal. An empty document number is
                            // stored as null.
                            unHistoOpMetaDoc.HistoriqueDocument.TauxRemise = MathHelper.ArrondirDoubleQuatriemeDecimale(unHistoOpMetaDoc.HistoriqueDocument.TauxRemise);
                            if (StringHelper.IsNullOrEmpty(unHistoOpMetaDoc.HistoriqueDocument.DocumentNr))
                            {
                                unHistoOpMetaDoc.HistoriqueDocument.DocumentNr = null;
                            }
                        }
                    }
                }

                if (listeHistoOpMetaDocDetail != null)
                {
                    foreach (HistoriqueOperationMetaDocDetail unHistoOpMetaDocDetail in listeHistoOpMetaDocDetail)
                    {
                        if (unHistoOpMetaDocDetail.HistoriqueDocDetail != null)
                        {
                            unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantHT = MathHelper.ArrondirDecimal(unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantHT);
                            unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantTVA = MathHelper.ArrondirDecimal(unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantTVA);
                            unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantTTC = MathHelper.ArrondirDecimal(unHistoOpMetaDocDetail.HistoriqueDocDetail.MontantTTC);
                            unHistoOpMetaDocDetail.HistoriqueDocDetail.PrixUnitaire = MathHelper.ArrondirDoubleQuatriemeDecimale(unHistoOpMetaDocDetail.HistoriqueDocDetail.PrixUnitaire);
                            unHistoOpMetaDocDetail.HistoriqueDocDetail.QuantiteUnitaire = MathHelper.ArrondirDoubleQuatriemeDecimale(unHistoOpMetaDocDetail.HistoriqueDocDetail.QuantiteUnitaire);
                        }
                    }
                }
                #endregion

                if (businessResult.IsSuccess && listeHistoOpMetaDoc != null)
                {
                    businessResult.Merge(DocumentDAL.SauverHistoriqueOperationMetaDocument(listeHistoOpMetaDoc, etatSynchroId));
                }
                // The line entries are attached to the history document of the first "document
                // saved" operation. Guid.Empty is used when the list has no such operation.
                HistoriqueOperationMetaDocument leHistoriqueOperationMetaDocument = listeHistoOpMetaDoc.FirstOrDefault(item => item.TypeOperation == TypeHistoriqueOperationEnum.DocumentEnregistre);
                Guid lesOperationMetaDocumentId = Guid.Empty;
                if (leHistoriqueOperationMetaDocument != null)
                {
                    lesOperationMetaDocumentId = leHistoriqueOperationMetaDocument.HistoriqueDocument.Id;
                }

                if (businessResult.IsSuccess && listeHistoOpMetaDocDetail != null)
                {
                    businessResult.Merge(DocumentDAL.SauverHistoriqueOperationMetaDocDetail(listeHistoOpMetaDocDetail, lesOperationMetaDocumentId));
                }

                if (businessResult.IsSuccess && listeHistoOpSurProprieteDoc != null)
                {
                    businessResult.Merge(DocumentDAL.SauverHistoriqueOperationSurProprieteDocument(listeHistoOpSurProprieteDoc));
                }

                if (businessResult.IsSuccess && listeHistoOpSurProprieteDocDtl != null)
                {
                    businessResult.Merge(DocumentDAL.SauverHistoriqueOperationSurProprieteDocDetail(listeHistoOpSurProprieteDocDtl));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ControleIntegriteService.SauverControleIntegriteHistoriqueOperationDocument(listeHistoOpMetaDoc, entrepriseFacturanteId, siteId));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ControleIntegriteService.SauverControleIntegriteHistoriqueOperationDocDetail(listeHistoOpMetaDocDetail, entrepriseFacturanteId, siteId));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ControleIntegriteService.SauverControleIntegriteHistoriqueOperationSurProprieteDocDetail(listeHistoOpSurProprieteDocDtl, entrepriseFacturanteId, siteId));
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Merge(ControleIntegriteService.SauverControleIntegriteHistoriqueOperationSurProprieteDocument(listeHistoOpSurProprieteDoc, entrepriseFacturanteId, siteId));
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
        #endregion

        #region ChargerListeHistoriqueOperationDocumentFiltre
        /// <summary>
        /// Charge la liste des metaDonnees filtree
        /// </summary>
        /// <param name="leFiltre">le filtre</param>
        /// <returns>le resultat de l'appel</returns>
        public BusinessResult<List<HistoriqueOperation>> ChargerListeHistoriqueOperationDocumentFiltre(HistoriqueOperationFiltre leFiltre)
        {
            return DocumentDAL.ChargerListeHistoriqueOperationDocument(leFiltre);
        }
        #endregion
    }
}
