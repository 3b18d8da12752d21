/*
 * Builds the data for printing an order book from the stock consultation. The user first picks, in
 * a dialog, whether to include order lines, reservation lines or both, and that choice is saved.
 * The lines are then fetched for the current selection and merged into print rows, which are
 * grouped by product. Each group gets the product's sort-criteria labels and stock quantities. The
 * result is handed to ImpressionCarnetCmdDataProvider, with a progress indicator running
 * throughout. PreparerImpressionCarnerCmd drives the whole sequence, and the two helpers below it
 * read ConsultStockParam.UpdatingEntity.CriteresTri and ElementSelectionne to build the criterion
 * labels for each product.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Lanlavik;
using Lanlavik.Collections;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Interop;

using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.GestionCom.Stock;


namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>Module de conception de la consultation de stock.</summary>
	public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
	{
        /// <summary>
        /// Méthode gérant le déclenchement des impressions
        /// </summary>
        private void PreparerImpressionCarnerCmd()
        {
            // Both lists start empty rather than null, so when a box is unchecked its list stays
            // empty. The emptiness test further down then counts it as having no data.
            List<ConsultStockDetailDocument> cmds = new List<ConsultStockDetailDocument>();
            List<ConsultStockDetailDocument> reservations = new List<ConsultStockDetailDocument>();
            bool bCommandes = true;
            bool bReservations = true;


            // The dialog is pre-filled with the choices last saved in the consultation parameters,
            // not with the true values assigned just above.
            bCommandes = ConsultStockParam.UpdatingEntity.ImprimerCommandesCarnetCmd;
            bReservations = ConsultStockParam.UpdatingEntity.ImprimerReservationsCarnetCmd;

            Lanlavik.Data.BusinessResult result;
            var form = new Lanlavik.GC.GestionCom.Stock.ConsultStock.ConsultStockCarnetCmdParamForm();

            // IsChecked is a nullable bool, so each saved flag is wrapped in a Nullable before it
            // is assigned.
            form.xImprimerBonCmd.IsChecked = new System.Nullable<System.Boolean>(bCommandes);
            form.xImprimerBonRes.IsChecked = new System.Nullable<System.Boolean>(bReservations);

            // Everything below runs only when the user confirms with Ok. On any other answer
            // nothing is fetched and the two flags are neither changed nor saved.
            if (form.ShowDialog() == Lanlavik.Windows.DialogResult.Ok)
            {
                // EnableWaitStatus is paired with DisableWaitStatus in the outer finally. The
                // inner try/finally separately stops this Wait instance, so both are released on
                // an exception or an early return.
                Wait wait = new Wait();
                Wait.EnableWaitStatus();
                try
                {
                    
                    // The progress range is 0 to 100, and the position is driven by hand. Saving
                    // the parameters moves it to 5, orders to 15 then 25, reservations to 37 then
                    // 50, the per-element loop adds the rest, and the finally forces 100.
                    wait.Start(WaitOptions.EvaluateProgressValue, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")));
                    try
                    {
                        wait.Position = 0 ;

                        // Reading .Value requires IsChecked to be non-null. A null here would
                        // raise InvalidOperationException.
                        bCommandes = form.xImprimerBonCmd.IsChecked.Value;
                        bReservations = form.xImprimerBonRes.IsChecked.Value;

                        // The new choices are written into the local parameter entity after
                        // BeginEdit. They are also persisted through IParamStockService, and its
                        // BusinessResult is checked before any data is loaded.
                        this.ConsultStockParam.BeginEdit();
                        this.ConsultStockParam.ImprimerCommandesCarnetCmd = bCommandes;
                        this.ConsultStockParam.ImprimerReservationsCarnetCmd = bReservations;
                        ServiceProviderHelper<IParamStockService>.Instance.SauverParamImpressionCarnetCmd(bCommandes, bReservations, out result);

                        wait.Position = 5 ;
                        if (!result.IsSuccess)
                        {
                            ThrowBusinessResult(result);
                        }

                        if (bCommandes)
                        {
                            // The request is built from the currently selected element, with false
                            // as the second argument. The reservation branch builds its own
                            // request the same way.
                            ConsultStockRequete requete = DonnerRequeteSuivantElementCourantAvecFiltre(ElementSelectionne, false); 
                            wait.Position = 15 ;


                            // The order lines are fetched with the consultation parameters'
                            // UpdatingEntity. The result is tested right away so a failed call
                            // does not go on with a partial list.
                            cmds = ConsultStockInteropServiceProxy.Instance.DonnerListeCommandes(requete,
                                                                                                 this.ConsultStockParam.
                                                                                                     UpdatingEntity, out result);
                            if (!result.IsSuccess)
                            {
                                 ThrowBusinessResult(result);
                            }

                            wait.Position = 25;

                            
                        }

                        // Reservations are fetched independently of orders. When both flags are
                        // true, both service calls are made and both lists can be filled.
                        if (bReservations)
                        {
                            ConsultStockRequete requete = DonnerRequeteSuivantElementCourantAvecFiltre(ElementSelectionne, false);

                            wait.Position = 37;
                            reservations = ConsultStockInteropServiceProxy.Instance.DonnerListeReservations(requete,
                                                                                                             this.
                                                                                                                 ConsultStockParam.
                                                                                                                 UpdatingEntity,
                                                                                                             out result);
                            if (!result.IsSuccess)
                            {
                                ThrowBusinessResult(result);
                            }
                            wait.Position = 50;

                        }

                        // If neither list has rows, a message is shown instead of printing. For
                        // example, with both boxes unchecked, both lists keep their initial empty
                        // value and this else branch runs.
                        if (cmds.Count > 0 || reservations.Count > 0)
                        {
                            // rassembler les 2 en un seul
                            List<ImpressionCarnetCmdDetailDoc> elements = new List<ImpressionCarnetCmdDetailDoc>();
                            // Orders are mapped first and reservations second. So within a product
                            // group, order documents come before reservation documents.
                            if (cmds != null && cmds.Count > 0)
                            {
                                // Each order line is copied field by field into a print detail
                                // row. The reservation mapping below copies the same fields, so
                                // both kinds share one row type, and TypDoc is the field that
                                // tells them apart.
                                IEnumerable<ImpressionCarnetCmdDetailDoc> items =
                                    cmds.Select(cmd => new ImpressionCarnetCmdDetailDoc
                                    {
                                        ClientNom = cmd.NomClient,
                                        ClientAdresse = cmd.AdresseClient,
                                        ClientPrenom = cmd.PrenomClient,
                                        ClientId = cmd.ClientId,
                                        ConditionnementId = cmd.ConditionnementId,
                                        DtDoc = cmd.DtDoc,
                                        NrDoc = cmd.NrDoc,
                                        ProduitId = cmd.ProduitId,
                                        Qte = cmd.Qte,
                                        SocieteId = cmd.SocieteId,
                                        TypDoc = cmd.TypDoc,
                                        UniteStockId = cmd.UniteStockId
                                    });
                                elements.AddRange(items);
                            }

                            if (reservations != null && reservations.Count > 0)
                            {
                                IEnumerable<ImpressionCarnetCmdDetailDoc> items =
                                    reservations.Select(res => new ImpressionCarnetCmdDetailDoc
                                    {
                                        ClientNom = res.NomClient,
                                        ClientId = res.ClientId,
                                        ClientAdresse = res.AdresseClient,
                                        ClientPrenom = res.PrenomClient,
                                        ConditionnementId = res.ConditionnementId,
                                        DtDoc = res.DtDoc,
                                        NrDoc = res.NrDoc,
                                        ProduitId = res.ProduitId,
                                        Qte = res.Qte,
                                        SocieteId = res.SocieteId,
                                        TypDoc = res.TypDoc,
                                        UniteStockId = res.UniteStockId
                                    });
                                elements.AddRange(items);
                            }

                            // Only reached with at least one row, since the lists were non-empty.
                            // The rest of the method prepares product data for those rows.
                            if (elements.Count > 0)
                            {
                                // The product ids of all rows are collected and de-duplicated. For
                                // example, rows for products A, B, A give the list [A, B], which
                                // is used for both the cache load and the stock load.
                                List<Guid> produitIds = new List<Guid>();
                                IEnumerable<Guid> produitIdsElements = elements.Select(item => item.ProduitId);
                                produitIds.AddRange(produitIdsElements);
                                produitIds = produitIds.Distinct().ToList();

                                // One ProduitRequeteCache entry is created per distinct product
                                // id, with the id in CleTechnique. The whole request is passed to
                                // ProduitDataProvider.ChargerCache in a single call.
                                ProduitRequetesCache chargementCache = new ProduitRequetesCache();

                                List<ProduitRequeteCache> produitIdList = produitIds.Select(id =>
                                                                                     { 
                                                                                         ProduitRequeteCache fc = new ProduitRequeteCache();
                                                                                         fc.CleTechnique = id;
                                                                                         return fc;
                                                                                     }).ToList();

                                chargementCache.ProduitRequeteCache.AddRange(produitIdList);
                                ProduitDataProvider.ChargerCache(chargementCache, out result);
                                ThrowBusinessResult(result);

                                List<ImpressionCarnetCmdProduit> cmdPdts = new List<ImpressionCarnetCmdProduit>();

                                // Stock rows are loaded for every distinct product in a single
                                // call. The call is filtered by the selected element's stock unit
                                // and by this module's SocieteId and DepotId.
                                string uniteId = ElementSelectionne.UniteStockId;
                                List<Stock> stocks = ServiceProviderHelper<IStockService>.Instance.ChargerStocksDesProduits(produitIds, uniteId, this.SocieteId, this.DepotId, out result);
                                ThrowBusinessResult(result);
                                // If the result is still unsuccessful after ThrowBusinessResult
                                // returns, the method leaves without filling the print provider.
                                // Both finally blocks still run, so the progress bar is stopped
                                // and the wait status is disabled.
                                if (!result.IsSuccess)
                                {
                                    return;
                                }
                                // This applies only when an article is selected. Stock rows
                                // counted in the Colis unit are multiplied by the product's
                                // packaging QtColis, so all four quantities are expressed per
                                // unit.
                                if (stocks != null && ElementSelectionne.ConsultStockTypeProduit == ConsultStockTypeProduit.Article)
                                {
                                    Produit pdt = null;
                                    BusinessResult busRes;
                                    var emballages = ProduitDataProvider.EmballageUIService.DonnerListe(out busRes);
                                    ThrowBusinessResult(busRes);
                                    Emballage emb = null;

                                    // Only rows whose UniteStockId equals the Colis code by
                                    // ordinal comparison are converted. Rows in other units keep
                                    // their quantities.
                                    foreach (Stock stock in stocks.Where(stk => string.Equals(stk.UniteStockId, StockCst.UniteStockCode.Colis, StringComparison.Ordinal)))
                                    {
                                        BusinessResult busres;
                                        pdt = ProduitDataProvider.ProduitUIService.DonnerElement(stock.ProduitId, out busres);
                                        ThrowBusinessResult(busres);
                                        if (pdt != null && !pdt.EmballageId.IsNullOrEmpty())
                                        {
                                            emb = emballages.First(c => c.Id == pdt.EmballageId);
                                            // A QtColis of 0 leaves the row unchanged. Otherwise
                                            // each quantity is scaled; for example, QtPhysique 3
                                            // with QtColis 6 becomes 18, and QtBCVente 2 becomes
                                            // 12.
                                            if (emb != null && emb.QtColis != 0)
                                            {
                                                stock.QtPhysique = stock.QtPhysique*emb.QtColis;
                                                stock.QtBCAchat = stock.QtBCAchat*emb.QtColis;
                                                stock.QtBCVente = stock.QtBCVente*emb.QtColis;
                                                stock.QtBRVente = stock.QtBRVente*emb.QtColis;
                                            }
                                        }
                                    }
                                }


                                ImpressionCarnetCmdParam param = new ImpressionCarnetCmdParam();
                                // How many sort criteria the report applies depends on the type of
                                // the selected element. Groupe and Article use every configured
                                // entry in CriteresTri, and FamArt uses exactly one, matching the
                                // single Critere1 filled by
                                // CreerImpressionCarnetCmdProduitSuivantProduit. Any other type
                                // leaves the default of ImpressionCarnetCmdParam.
                                if (ElementSelectionne.UpdatingEntity.ConsultStockTypeProduit ==
                                    ConsultStockTypeProduit.Groupe
                                    || ElementSelectionne.UpdatingEntity.ConsultStockTypeProduit ==
                                    ConsultStockTypeProduit.Article)
                                {
                                    param.NombreDeCriteresAAppliquer =
                                        this.ConsultStockParam.UpdatingEntity.CriteresTri.Count;
                                }
                                else if (ElementSelectionne.UpdatingEntity.ConsultStockTypeProduit ==
                                         ConsultStockTypeProduit.FamArt)
                                {
                                    param.NombreDeCriteresAAppliquer = 1;
                                }
                                // The edition mode is always StatistiquesVentes here, whichever
                                // documents were selected.
                                param.ImpressionCarnetCmdModeEdition = ImpressionCarnetCmdModeEdition.StatistiquesVentes;
                                Stock st = null;
                                foreach (ImpressionCarnetCmdDetailDoc target in elements)
                                {
                                    // Each row adds 50 / elements.Count, using integer division.
                                    // With 3 rows the step is 16, so the position goes 50, 66, 82,
                                    // 98. With more than 50 rows the step is 0 and the bar stays
                                    // still until the finally sets 100. The starting point is 25
                                    // instead of 50 when reservations were not requested.
                                    wait.Position = wait.Position + 50 / elements.Count;
                                    BusinessResult busres;
                                    // Each row's product is read again by id. A row whose product
                                    // comes back null is skipped and does not appear in any group.
                                    Produit pdt = ProduitDataProvider.ProduitUIService.DonnerElement(target.ProduitId, out busres);
                                    ThrowBusinessResult(busres);
                                    if (pdt != null)
                                    {
                                        // A print product with its criterion labels is built for
                                        // every row, before checking whether the product already
                                        // has a group.
                                        ImpressionCarnetCmdProduit cmdPdt = CreerImpressionCarnetCmdProduitSuivantProduit(pdt);

                                        if (target != null)
                                        {
                                            // Rows are grouped by product id. The first row for a
                                            // product adds the new cmdPdt with that row as its
                                            // first document, and later rows for the same product
                                            // are appended to the Documents of the existing group.
                                            IEnumerable<ImpressionCarnetCmdProduit> res =
                                                cmdPdts.Where(item => Lanlavik.GuidHelper.IsEqual(item.ProduitId, cmdPdt.ProduitId));
                                            if (res.Any())
                                            {
                                                res.ElementAt(0).Documents.Add(target);
                                            }
                                            else
                                            {
                                                cmdPdt.Documents.Add(target);
                                                cmdPdts.Add(cmdPdt);
                                            }
                                            if (stocks != null)
                                            {
                                                try
                                                {
                                                    // First throws InvalidOperationException when no
                                                    // stock row matches the product. The exception is
                                                    // caught below and traced at Error level, so
                                                    // printing goes on and the product keeps no stock
                                                    // quantities.
                                                    st = stocks.First(s => s != null && s.ProduitId.Equals(pdt.Id));
                                                    if (st != null)
                                                    {
                                                        // The four stock quantities are copied from the
                                                        // first matching stock row. For articles, these may
                                                        // already have been converted from Colis above.
                                                        cmdPdt.QteEnStock = st.QtPhysique;
                                                        cmdPdt.QteCommande = st.QtBCVente;
                                                        cmdPdt.QteCommandeAchat = st.QtBCAchat;
                                                        cmdPdt.QteReserve = st.QtBRVente;
                                                    }
                                                }
                                                catch (ArgumentNullException e)
                                                {
                                                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Impression carnet de commande : {0}", e.Message), Lanlavik.Diagnostics.TraceLevel.Error);
                                                }
                                                catch (InvalidOperationException e)
                                                {
                                                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Impression carnet de commande : {0}", e.Message), Lanlavik.Diagnostics.TraceLevel.Error);
                                                }
                                            }
                                        }
                                    }

                                }

                                // These assignments hand the prepared data over to
                                // ImpressionCarnetCmdDataProvider. The products are appended with
                                // AddRange onto ListeProduitsAImprimer, and a new
                                // InfoChampUniqueRG is created on each run.
                                ImpressionCarnetCmdDataProvider.ImpressionCarnetCmdParam = param;
                                ImpressionCarnetCmdDataProvider.ListeProduitsAImprimer.AddRange(cmdPdts);

                                ImpressionCarnetCmdDataProvider.InfoChampUniqueRG = new ImpressionCommonChampUniqueRG();
                                // The edition date is set to null.
                                ImpressionCarnetCmdDataProvider.InfoChampUniqueRG.DtEdition = default(DateTime?);
                                // When this module's SocieteId is null or empty, the society of
                                // the default InfosDossierUIContext is used instead.
                                ImpressionCarnetCmdDataProvider.InfoChampUniqueRG.SocieteId = this.SocieteId.IsNullOrEmpty()
                                                                                         ? UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId
                                                                                         : this.SocieteId.Value;
                            }
                        }
                        else
                        {
                            // The message text comes from the resource key PasDeDonneesAImprimer
                            // through ObtenirResource.
                            Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString(ObtenirResource("PasDeDonneesAImprimer")), MessageBoxButton.OK);
                        }

                    }
                    finally
                    {
                        // This runs on success, on an exception, and on the early return above.
                        // The bar always ends at 100 and the wait is stopped.
                        wait.Position = 100 ;
                        wait.Stop();
                    }


                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
        }

        /// <summary>
        /// Builds one print product holding the product id, its short label and its criterion
        /// labels. For a FamArt selection only Critere1 is filled, with the family label, and the
        /// method returns early. It is set to "" when the family lookup returns null, and left
        /// unset when the product has no family id. For other selections, Critere1 to Critere13
        /// each come from DonnerLibelleSuivantTriEtProduit, which gives null for any slot beyond
        /// the configured criteria.
        /// </summary>
        private ImpressionCarnetCmdProduit CreerImpressionCarnetCmdProduitSuivantProduit(Produit pdt)
        {
            ImpressionCarnetCmdProduit res = new ImpressionCarnetCmdProduit();
            res.ProduitId = pdt.Id;
            res.LibCourt = pdt.LibCourt;
            if (ElementSelectionne.ConsultStockTypeProduit == ConsultStockTypeProduit.FamArt)
            {
                if (!pdt.FamPdtId.IsNullOrEmpty())
                {
                    BusinessResult busres;
                    // Unlike DonnerLibelleSuivantTriEtProduit, which mostly uses
                    // CheckBusinessResult, this lookup passes its result to ThrowBusinessResult.
                    FamArt famArt = ProduitDataProvider.FamArtUIService.DonnerElement(pdt.FamPdtId.Value, out busres);
                    ThrowBusinessResult(busres);
                    if (famArt != null)
                    {
                        res.Critere1 = famArt.Libelle;
                    }
                    else
                    {
                        res.Critere1 = "";
                    }
                }

                return res;
            }

            // Each CritereN is matched to the Nth configured sort criterion. For example, with
            // CriteresTri = [Article_Famille, Article] and nothing else, Critere1 gets the family
            // label, Critere2 gets the product short label, and Critere3 to Critere13 are null.
            res.Critere1 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_1, pdt);
            res.Critere2 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_2, pdt);
            res.Critere3 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_3, pdt);
            res.Critere4 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_4, pdt);
            res.Critere5 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_5, pdt);
            res.Critere6 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_6, pdt);
            res.Critere7 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_7, pdt);
            res.Critere8 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_8, pdt);
            res.Critere9 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_9, pdt);
            res.Critere10 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_10, pdt);
            res.Critere11 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_11, pdt);
            res.Critere12 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_12, pdt);
            res.Critere13 = DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri.Crit_13, pdt);

            return res;
        }

        /// <summary>
        /// Resolves the label of one sort slot for a product. The slot enum Crit_1 to Crit_13 is
        /// mapped to zero-based index 0 to 12, and the criterion kind configured at that index is
        /// read. That kind decides which related entity is looked up through the product's foreign
        /// key, and which of its fields is returned. The method returns null when the slot is
        /// unknown, lies beyond CriteresTri, is set to Aucun or Time, or when the key is empty or
        /// the lookup finds nothing.
        /// </summary>
        private string DonnerLibelleSuivantTriEtProduit(ImpressionCarnetCmdTri critere, Produit pdt)
        {
            int index = -1;
            switch (critere)
            {
                case ImpressionCarnetCmdTri.Crit_1: index = 0;
                    break;
                case ImpressionCarnetCmdTri.Crit_2: index = 1;
                    break;
                case ImpressionCarnetCmdTri.Crit_3: index = 2;
                    break;
                case ImpressionCarnetCmdTri.Crit_4: index = 3;
                    break;
                case ImpressionCarnetCmdTri.Crit_5: index = 4;
                    break;
                case ImpressionCarnetCmdTri.Crit_6: index = 5;
                    break;
                case ImpressionCarnetCmdTri.Crit_7: index = 6;
                    break;
                case ImpressionCarnetCmdTri.Crit_8: index = 7;
                    break;
                case ImpressionCarnetCmdTri.Crit_9: index = 8;
                    break;
                case ImpressionCarnetCmdTri.Crit_10: index = 9;
                    break;
                case ImpressionCarnetCmdTri.Crit_11: index = 10;
                    break;
                case ImpressionCarnetCmdTri.Crit_12: index = 11;
                    break;
                case ImpressionCarnetCmdTri.Crit_13: index = 12;
                    break;
                default: index = -1;
                    break;
            }

            // An index of -1 means the slot was not recognised. The upper bound check means that
            // with only 4 configured criteria, Crit_5 to Crit_13 (indexes 4 to 12) return null
            // without any lookup.
            if (index != -1 && index < this.ConsultStockParam.UpdatingEntity.CriteresTri.Count)
            {
                BusinessResult busres;
                switch (this.ConsultStockParam.UpdatingEntity.CriteresTri[index])
                {
                    case ConsultStockCritere.Aucun:
                        return null;
                    // Returns the label of the product's family. Family, packaging and vintage
                    // lookups go through CheckBusinessResult rather than ThrowBusinessResult.
                    case ConsultStockCritere.Article_Famille:
                        if (!pdt.FamPdtId.IsNullOrEmpty())
                        {
                            FamArt famArt = ProduitDataProvider.FamArtUIService.DonnerElement(pdt.FamPdtId.Value, out busres);
                            CheckBusinessResult(busres);
                            return famArt == null ? null : famArt.Libelle;
                        }
                        return null;
                    // For the vintage criterion the Millesime Code is returned, not a label.
                    case ConsultStockCritere.Article_Millesime:
                        if (!pdt.MillesimeId.IsNullOrEmpty())
                        {
                            Millesime mil = ParametreComptaMatDataProvider.MillesimeUIService.DonnerElement(
                                pdt.MillesimeId.Value, out busres);
                            CheckBusinessResult(busres);
                            return mil == null ? null : mil.Code;
                        }
                        return null;
                    // For the conditionnement criterion the LibCourt of the Conditionnement is
                    // returned.
                    case ConsultStockCritere.Article_Conditionnement:
                        if (!pdt.CondiProduitId.IsNullOrEmpty())
                        {
                            Conditionnement cond = ProduitDataProvider.ConditionnementUIService.DonnerElement(
                                pdt.CondiProduitId.Value, out busres);
                            CheckBusinessResult(busres);
                            return cond == null ? null : cond.LibCourt;
                        }
                        return null;
                    // The commercial presentation criterion is resolved through the product's
                    // CuveeId, using StockDataProvider, and returns the Cuvee Libelle.
                    case ConsultStockCritere.Article_PresentationCommerciale:
                        if (!pdt.CuveeId.IsNullOrEmpty())
                        {
                            Cuvee presCom = StockDataProvider.CuveeUIService.DonnerElement(pdt.CuveeId.Value, out busres);
                            CheckBusinessResult(busres);
                            return presCom == null ? null : presCom.Libelle;
                        }
                        return null;
                    // The multiple criterion is resolved through the product's EmballageId and
                    // returns the packaging LibCourt.
                    case ConsultStockCritere.Article_Multiple:
                        if (!pdt.EmballageId.IsNullOrEmpty())
                        {
                            Emballage multiple = ProduitDataProvider.EmballageUIService.DonnerElement(pdt.EmballageId.Value, out busres);
                            CheckBusinessResult(busres);
                            return multiple == null ? null : multiple.LibCourt;
                        }
                        return null;
                    // The characteristic criteria 1 to 9 share one pattern. The product's CarN
                    // code is looked up together with the matching CompoCodeNotion, and the result
                    // is a BusinessResult<ProduitCarac> whose Value's Libelle is returned. An
                    // empty code gives null.
                    case ConsultStockCritere.Article_Caracteristiques1:
                        if (!string.IsNullOrEmpty(pdt.Car1))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car1, ProduitCst.CompoCodeNotion.Car1);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques2:
                        if (!string.IsNullOrEmpty(pdt.Car2))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car2, ProduitCst.CompoCodeNotion.Car2);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques3:
                        if (!string.IsNullOrEmpty(pdt.Car3))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car3, ProduitCst.CompoCodeNotion.Car3);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques4:
                        if (!string.IsNullOrEmpty(pdt.Car4))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car4, ProduitCst.CompoCodeNotion.Car4);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques5:
                        if (!string.IsNullOrEmpty(pdt.Car5))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car5, ProduitCst.CompoCodeNotion.Car5);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques6:
                        if (!string.IsNullOrEmpty(pdt.Car6))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car6, ProduitCst.CompoCodeNotion.Car6);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques7:
                        if (!string.IsNullOrEmpty(pdt.Car7))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car7, ProduitCst.CompoCodeNotion.Car7);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques8:
                        if (!string.IsNullOrEmpty(pdt.Car8))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car8, ProduitCst.CompoCodeNotion.Car8);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    case ConsultStockCritere.Article_Caracteristiques9:
                        if (!string.IsNullOrEmpty(pdt.Car9))
                        {
                            BusinessResult<ProduitCarac> result = ProduitDataProvider.ProduitCaracUIService.DonnerElementSuivantNotion(pdt.Car9, ProduitCst.CompoCodeNotion.Car9);
                            CheckBusinessResult(result);
                            return result.Value == null ? null : result.Value.Libelle;
                        }
                        return null;
                    // This criterion takes two lookups: product to family, then family VinAlcId to
                    // VinAlc, returning its Libelle. A missing family, an empty VinAlcId or a null
                    // VinAlc each give null. These two lookups use ThrowBusinessResult.
                    case ConsultStockCritere.Article_VinAlc:
                        if (!pdt.FamPdtId.IsNullOrEmpty())
                        {
                            FamArt famArt = ProduitDataProvider.FamArtUIService.DonnerElement(pdt.FamPdtId.Value,
                                                                                              out busres);
                            ThrowBusinessResult(busres);
                            if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
                            {
                                VinAlc vinAlc =
                                    ParametreComptaMatDataProvider.VinAlcUIService.DonnerElement(famArt.VinAlcId, out busres);
                                ThrowBusinessResult(busres);
                                if (vinAlc != null)
                                {
                                    return vinAlc.Libelle;
                                }
                                return null;
                            }
                            return null;
                        }
                        return null;
                    // The Article criterion needs no lookup and returns the product short label
                    // directly.
                    case ConsultStockCritere.Article:
                        return pdt.LibCourt;
                    // Time and any unlisted criterion kind give no label.
                    case ConsultStockCritere.Time:
                        return null; // Ne peut pas etre utilisé
                    default: return null; // Ne peut pas etre utilisé
                }
            }
            return null;
        }

	}
}
