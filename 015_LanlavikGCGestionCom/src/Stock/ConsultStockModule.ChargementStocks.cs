/*
 * Loads and refreshes the stock tree shown by the stock consultation module.
 * ChargerStocksDuProduit asks the stock service for the branch that leads to one product. It
 * grafts that branch under the matching root row, expands the path and selects the deepest row it
 * reached. RaffraichirElementsCharges turns each loaded and expanded row into a request through
 * ConstruireListeRequeteSuivantDonneesChargees, sends all of them in one call, resets the tree and
 * reattaches each answer under the row found by RechercherConsultStockElementViewSuivantRequete.
 * DonnerListeCodesArticles returns the product codes for the selected row. Requests built from
 * rows are narrowed to the module's DepotId and SocieteId, with locations cleared. While
 * NePasLancerChargementDonnees is active the refresh does nothing, and
 * EnChargementProduitIdAutomatique is held during both tree rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Globale;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Microsoft.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Représente le module de consultation des stocks qui permet de visualiser les niveaux de stock
    /// pour les produits jusqu'au niveau des localisations.
    /// </summary>
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI>
    {
        #region Méthodes

        /// <summary>
        /// xdoc:methode
        /// Charge les stocks suivant le produit.
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <param name="depotId">Identifiant du dépot.</param>
        /// <param name="societeId">Identifiant de la société.</param>
        public void ChargerStocksDuProduit(Guid produitId, Guid? depotId, Guid? societeId)
        {
            // Le détail par quantités est obligatoire dans le cas d'un produit non viticole
            BusinessResult resultat;
            // The product is read only to decide whether the quantity breakdown must be forced. A
            // failed read skips that decision and the load continues.
            var produit = this.ProduitDataProvider.ProduitUIService.DonnerElement(
                produitId,
                out resultat);
            if (resultat.IsSuccess)
            {
                if (produit.FamPdtId != null && !GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    // The same resultat variable serves the family read and is overwritten again
                    // by the stock service call below, so only the last call's outcome is checked
                    // after the load.
                    var famArt = this.ProduitDataProvider.FamArtUIService.DonnerElement(produit.FamPdtId.Value, out resultat);
                    // DetailParQuantite is switched on when detail by fiscal state is on and the
                    // product's family has no VinAlcId. A family with a VinAlcId, or a failed
                    // family read, leaves it as it was.
                    if (resultat.IsSuccess && GuidHelper.IsNullOrEmpty(famArt.VinAlcId) && DetailParEtatFiscal)
                    {
                        DetailParQuantite = true;
                    }
                }
            }

            // Both states stay active until the outermost finally. While
            // NePasLancerChargementDonnees is set, RaffraichirElementsCharges returns at once, so
            // any call to it made during this load does nothing.
            States.Include(EnChargementProduitIdAutomatique);
            States.Include(NePasLancerChargementDonnees);
            try
            {
                // Three nested try/finally blocks stop the progress window, then disable the wait
                // status, then remove both states. This also happens on the early returns below
                // and when an exception leaves the method.
                var wait = new Wait();
                Wait.EnableWaitStatus();
                try
                {
                    wait.Start(WaitOptions.IgnoreCancel, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")), null);
                    try
                    {
                        wait.Position = 0;
                        var cancel = false;

                        // EndEdit is called only if this method opened the edit. When a caller is
                        // already editing the parameters, the edit is left open for that caller to
                        // close.
                        var setConsultStockParamEdit = !this.ConsultStockParam.IsEditing;
                        this.ConsultStockParam.BeginEdit();
                        this.DepotId = depotId;
                        this.SocieteId = societeId;
                        if (setConsultStockParamEdit)
                        {
                            this.ConsultStockParam.EndEdit();
                        }

                        wait.Position = 15;
                        DateTime dtDernierMvtStock;
                        // The server returns the path for the product, scoped to the current
                        // parameters and to the given company and depot. DtDernierMvtStock is
                        // stored before the result is checked, so it is updated even for an empty
                        // or failed answer.
                        var listeConsultStockElement = ServiceProviderHelper<IStockService>.Instance.DonnerListeConsultStockElementSuivantProduitId(produitId, this.ConsultStockParam.UpdatingEntity, this.SocieteId, this.DepotId, 0, out cancel, out dtDernierMvtStock, out resultat);
                        this.DtDernierMvtStock = dtDernierMvtStock;
                        // Integer arithmetic: 100 / 60 gives 1, so the progress bar is set to 40.
                        wait.Position = 100 / 60 * 40;

                        // listeSecondaire is the server-side cursor. It starts at the top level of
                        // the answer and moves one level down per pass of the loop below, in step
                        // with detailsPrincipaux on the view side.
                        var listeSecondaire = listeConsultStockElement;
                        if (resultat.HasViolations())
                        {
                            ThrowBusinessResult(resultat);
                        }

                        // A failed or empty answer leaves the tree and the selection untouched.
                        if (resultat.IsSuccess && listeConsultStockElement != null && listeConsultStockElement.Count != 0)
                        {
                            var lastRecord = false;

                            ListView<ConsultStockElementView> detailsPrincipaux = null;
                            ConsultStockElementView elementPrincipal = null;
                            // The type of the first returned element chooses the root row that
                            // receives the answer. Intrant roots are looked up directly among the
                            // rows of Stocks.
                            if (listeConsultStockElement[0].ConsultStockTypeProduit == ConsultStockTypeProduit.Intrant)
                            {
                                // FirstOrDefault returns null when no Intrant root exists, and
                                // detailsPrincipaux then stays null.
                                elementPrincipal = this.Stocks.FirstOrDefault(view => view.Entity.ConsultStockTypeProduit == ConsultStockTypeProduit.Intrant);
                                detailsPrincipaux = elementPrincipal != null ? elementPrincipal.Details : null;
                            }
                            else
                            {
                                // In EnLibre calculation mode the module is put in edit and the
                                // quantity breakdown is forced on before the tree is walked.
                                if (this.ConsultStockParam.UpdatingEntity.ConsultStockModeCalcul == ConsultStockModeCalcul.EnLibre)
                                {
                                    this.BeginEdit();
                                    // Envoi de DetailParQuantite une fois en dehors de la boucle
                                    DetailParQuantite = true;
                                }

                                // Récupération de la ListView où vont se créer les sous-lignes
                                var racineAlcool = this.Stocks.FirstOrDefault(view => view.Entity.ConsultStockTypeProduit == ConsultStockTypeProduit.Alcool);
                                // In the viticulture software the candidate rows are the children
                                // of the Alcool root; otherwise they are the top-level rows of
                                // Stocks. With no Alcool root the method returns here, and the
                                // finally blocks still stop the wait and clear both states.
                                var listeViewSousLignes = UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole ? (racineAlcool != null ? racineAlcool.Details : null) : this.Stocks;
                                if (listeViewSousLignes == null)
                                {
                                    return;
                                }

                                // Récupération de la ligne où l'on va créer les sous lignes
                                // The root row whose type matches the first element. It is the row
                                // that is cleared, filled and expanded below.
                                elementPrincipal = listeViewSousLignes.FirstOrDefault(view => view.ConsultStockTypeProduit == listeConsultStockElement[0].ConsultStockTypeProduit);
                                detailsPrincipaux = elementPrincipal != null ? elementPrincipal.Details : null;
                            }

                            // With no matching root row there is nowhere to graft the answer, so
                            // the method returns without changing the tree.
                            if (detailsPrincipaux == null)
                            {
                                return;
                            }

                            // sousElement is the current server node and lastView its matching
                            // view row. lastView ends as the deepest row reached and becomes the
                            // selection.
                            ConsultStockElement sousElement = null;
                            ConsultStockElementView lastView = null;
                            // Walks both trees down together. Each pass either rebuilds the
                            // current view level from the current server level and ends the loop,
                            // or descends one level on each side and tries again.
                            while (!lastRecord)
                            {
                                // Progress grows by the level size divided by 60 with integer
                                // division. A level of 30 elements adds 0 and a level of 120
                                // elements adds 2.
                                wait.Position = wait.Position + (listeSecondaire.Count / 60);

                                if (listeSecondaire.Count > 0)
                                {
                                    // Produit terminal selectionné
                                    if (listeSecondaire[0].ConsultStockCritere == ConsultStockCritere.ProduitTerminal
                                        || detailsPrincipaux.Count == 0)
                                    {
                                        // Reached when the server level starts with a terminal
                                        // product or the view level has no rows yet. The view
                                        // level is emptied and refilled from the whole server
                                        // level.
                                        detailsPrincipaux.Clear();
                                        elementPrincipal.BeginEdit();

                                        // Boucle de parcours des stocks consultés
                                        foreach (var element in listeSecondaire)
                                        {
                                            // AddEntity returns the position of the new row, used
                                            // to reach its view. Only elements that have children,
                                            // or that are the requested terminal product, get
                                            // their path expanded.
                                            var index = detailsPrincipaux.AddEntity(element);
                                            if (element.Details.Count > 0 || element.ConsultStockCritere == ConsultStockCritere.ProduitTerminal && GuidHelper.IsEqual(element.IdTechnique, produitId))
                                            {
                                                var fin = false;
                                                sousElement = element;
                                                lastView = detailsPrincipaux[index];

                                                // Follows one path downwards. At each level it takes
                                                // the first child that has children or is the
                                                // requested terminal product and finds that child's
                                                // view row by IdString and IdTechnique. Example:
                                                // Famille > Sous-famille > product expands the
                                                // Famille and Sous-famille rows and leaves lastView
                                                // on the product row, because the product has no
                                                // details and ends the walk.
                                                while (!fin)
                                                {
                                                    if (sousElement.Details.Count > 0)
                                                    {
                                                        lastView.BeginEdit();
                                                        lastView.IsExpanded = true;
                                                        lastView.EstDetailsCharge = true;
                                                        foreach (var sousElementFille in sousElement.Details)
                                                        {
                                                            // Tant que l'on n'a pas atteint le dernier element
                                                            if (sousElementFille.Details.Count > 0
                                                                || (sousElementFille.ConsultStockCritere == ConsultStockCritere.ProduitTerminal
                                                                    && sousElementFille.IdTechnique == produitId))
                                                            {
                                                                sousElement = sousElementFille;
                                                                lastView = lastView.Details.FirstOrDefault(view =>
                                                                {
                                                                    return view.IdString == sousElement.IdString
                                                                           && view.IdTechnique == sousElementFille.IdTechnique;
                                                                });
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                // A child that matches nothing sets sousElement to
                                                                // null. If no child of the level matches, the walk
                                                                // ends on the check below and lastView stays on the
                                                                // last expanded row.
                                                                sousElement = null;
                                                            }
                                                        }
                                                    }

                                                    // The walk also ends on a node without children,
                                                    // such as the requested product itself.
                                                    fin = sousElement == null || sousElement.Details.Count == 0;
                                                }
                                            }
                                        }

                                        // The root row is marked as loaded and expanded. When it
                                        // sits under another row, as a child of the Alcool root
                                        // can, that row is expanded too.
                                        elementPrincipal.EstDetailsCharge = true;
                                        elementPrincipal.IsExpanded = true;

                                        elementPrincipal.EndEdit();
                                        if (elementPrincipal.ParentView != null && elementPrincipal.ParentView is ConsultStockElementView)
                                        {
                                            (elementPrincipal.ParentView as ConsultStockElementView).BeginEdit();
                                            (elementPrincipal.ParentView as ConsultStockElementView).IsExpanded = true;
                                        }

                                        // Leaves the while loop and not only the foreach: the
                                        // graft is complete once one level has been rebuilt.
                                        break;
                                    }

                                    // Otherwise the view level already holds rows, so the server
                                    // side descends into the first element that has children.
                                    sousElement = null;
                                    // Detail par famille
                                    foreach (var element in listeSecondaire)
                                    {
                                        if (element.Details.Count <= 0)
                                        {
                                            continue;
                                        }

                                        listeSecondaire = element.Details;
                                        sousElement = element;
                                        break;
                                    }

                                    // The view side then descends into the row with the same
                                    // IdTechnique and IdString and expands it. If no row matches,
                                    // detailsPrincipaux stays at the current level for the next
                                    // pass.
                                    if (sousElement != null)
                                    {
                                        foreach (var element in detailsPrincipaux)
                                        {
                                            if (element.IdTechnique != sousElement.IdTechnique || element.IdString != sousElement.IdString)
                                            {
                                                continue;
                                            }

                                            detailsPrincipaux = element.Details;
                                            element.BeginEdit();

                                            element.IsExpanded = true;
                                            element.EstDetailsCharge = true;
                                            lastView = element;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // No server element at this level has children, so there
                                        // is nothing deeper to graft.
                                        lastRecord = true;
                                    }

                                    // The top-level answer is a single element without children,
                                    // so there is nothing to descend into.
                                    if (listeConsultStockElement == listeSecondaire
                                        && listeConsultStockElement.Count == 1
                                        && listeConsultStockElement[0].Details.Count == 0)
                                    {
                                        lastRecord = true;
                                    }
                                }

                                // Soit la liste actuelle est vide, soit le reste de la liste est vide, soit quand on sort, il manque la suite de l'arbre !!! (anomalie du serveur)
                                if (lastRecord)
                                {
                                    // Tant que l'on n'a pas atteint le dernier element
                                    continue;
                                }

                                // After descending, the loop stops when the next server level is
                                // empty or the view side has no Details list.
                                lastRecord = listeSecondaire == null
                                         || listeSecondaire.Count == 0
                                         || detailsPrincipaux == null;
                            }

                            // Closes the edit on the whole tree and refreshes it once, after all
                            // changes.
                            this.Stocks.EndEdit();
                            this.Stocks.Refresh();

                            // lastView is null when no returned element opened a path, and the
                            // current selection is then kept.
                            if (lastView != null)
                            {
                                // On positionne la selection actuelle dans l'élement sélectionné
                                this.ElementSelectionne = lastView;
                            }
                        }
                    }
                    finally
                    {
                        wait.Stop();
                    }
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
            finally
            {
                // The states are removed last, so they cover the whole load including the wait
                // handling.
                States.Exclude(EnChargementProduitIdAutomatique);
                States.Exclude(NePasLancerChargementDonnees);
            }
        }

        /// <summary>
        /// xdoc:methode
        /// Retourne la liste des codes artciles suivant les critères sélectionnés.
        /// </summary>
        /// <param name="businessResult">Enregistrement métier.</param>
        /// <returns>La liste des codes des articles.</returns>
        private List<IdTechniqueCode> DonnerListeCodesArticles(out BusinessResult businessResult)
        {
            // The list stays empty when the product read returns null.
            List<IdTechniqueCode> listeCode = new List<IdTechniqueCode>();

            businessResult = new BusinessResult();
            // Stock and ProduitTerminal rows stand for exactly one product and need no stock
            // query. A Stock row takes its product from its parent row, so that parent must be a
            // ConsultStockElementView with an IdTechnique, or the cast or .Value throws.
            // ElementSelectionne must not be null.
            if (this.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.ProduitTerminal || this.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Stock)
            {
                Guid idTech;
                if (this.ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Stock)
                {
                    idTech = ((ConsultStockElementView)this.ElementSelectionne.ParentView).IdTechnique.Value;
                }
                else
                {
                    idTech = this.ElementSelectionne.IdTechnique.Value;
                }

                var produit = this.ProduitDataProvider.ProduitUIService.DonnerElement(
                    idTech,
                    out businessResult);
                // Errors from the product read go through ThrowBusinessResult before the product
                // is used.
                ThrowBusinessResult(businessResult);

                if (produit != null)
                {
                    listeCode.Add(
                        new IdTechniqueCode()
                        {
                            Code = produit.Code,
                            IdTechnique = produit.Id
                        });
                }
            }
            else
            {
                // For grouping rows, the request built from the row is narrowed to the module's
                // depot and company when these are set. The location list is left empty.
                ConsultStockRequete consultStockRequete = DonnerRequeteSuivantElementCourant(this.ElementSelectionne, true);
                consultStockRequete.ListeDepots.Items.Clear();
                consultStockRequete.ListeSocietes.Items.Clear();
                consultStockRequete.ListeEmplacements.Items.Clear();

                if (!GuidHelper.IsNullOrEmpty(this.DepotId))
                {
                    consultStockRequete.ListeDepots.Items.Add(new GuidContainer() { GuidId = this.DepotId.Value });
                }

                if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
                {
                    consultStockRequete.ListeSocietes.Items.Add(new GuidContainer() { GuidId = this.SocieteId.Value });
                }

                consultStockRequete.AfficherLotsStockZero = this.AfficherLotsStockZero;
                // The service result goes back through businessResult without being checked here,
                // so the caller must inspect it.
                listeCode = ServiceProviderHelper<IStockService>.Instance.DonnerListeCodeProduitsSuivantConsultStockRequete(
                    consultStockRequete,
                    this.ConsultStockParam.UpdatingEntity,
                    out businessResult);
            }

            return listeCode;
        }

        /// <summary>
        /// xdoc:methode
        /// Raffraichit les éléments déjà chargés depuis le serveur.
        /// Les élements non chargés ne seront pas raffraichis. A la prochaine expansion de l'élement,
        /// le raffraichissement reflétera une prise en compte des éléments modifiés.
        /// </summary>
        /// <param name="forcerReconstructionDonnees">Indique si l'on doit forcer la reconstruction des données (reconstruction de l'arbre à partir de rien.</param>
        private void RaffraichirElementsCharges(bool forcerReconstructionDonnees)
        {
            // Returns at once while ChargerStocksDuProduit holds this state, so a refresh cannot
            // rebuild the tree that the product load is filling.
            if (States.IsActive(NePasLancerChargementDonnees))
            {
                return;
            }

            List<List<ConsultStockElement>> listeConsultStockElement = null;
            DateTime dtDernierMvtStock;
            BusinessResult serviceResult;
            bool cancel;
            var wait = new Wait();
            Wait.EnableWaitStatus();
            try
            {
                wait.Start(WaitOptions.IgnoreCancel, 100, ApplicationResources.Instance.GetString(ObtenirResource("ChargementDonnees")), null);
                try
                {
                    wait.Position = 0;
                    // Recherche de la vue suivant laquelle il faudra régénérer puis charger les stocks
                    ConsultStockRequete consultStockRequeteSelectionne = null;
                    // The selected row is turned into a request before the tree is reset, so that
                    // it can be found again in the rebuilt tree.
                    if (this.ElementSelectionne != null)
                    {
                        consultStockRequeteSelectionne = DonnerRequeteSuivantElementCourant(this.ElementSelectionne, false);
                        consultStockRequeteSelectionne.ListeDepots.Items.Clear();
                        consultStockRequeteSelectionne.ListeSocietes.Items.Clear();
                        consultStockRequeteSelectionne.ListeEmplacements.Items.Clear();

                        if (!GuidHelper.IsNullOrEmpty(this.DepotId))
                        {
                            ListHelper.AddGuid(consultStockRequeteSelectionne.ListeDepots.Items, this.DepotId.Value);
                        }

                        if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
                        {
                            ListHelper.AddGuid(consultStockRequeteSelectionne.ListeSocietes.Items, this.SocieteId.Value);
                        }

                        consultStockRequeteSelectionne.AfficherLotsStockZero = this.AfficherLotsStockZero;
                    }

                    // Remonté des éléments recherchés
                    var requeteList = new List<ConsultStockRequete>();
                    // Builds one request per loaded and expanded row, root by root. When detail by
                    // fiscal state or by duty holding is on, the scan stops at the first root that
                    // is not Intrant, so that root and every root after it contribute no request.
                    foreach (var consultStockElement in this.Stocks)
                    {
                        if ((this.DetailParEtatFiscal || this.DetailParDetentionDroit)
                            && consultStockElement.ConsultStockTypeProduit != ConsultStockTypeProduit.Intrant)
                        {
                            break;
                        }

                        var consultStockRequeteSecondaires = ConstruireListeRequeteSuivantDonneesChargees(consultStockElement);
                        if (consultStockRequeteSecondaires == null || consultStockRequeteSecondaires.Count <= 0)
                        {
                            continue;
                        }

                        requeteList.AddRange(consultStockRequeteSecondaires);
                    }

                    wait.Position = 10;
                    if (requeteList != null && requeteList.Count > 0)
                    {
                        // All requests go in one call. The rebuild loop below pairs entry i of the
                        // answer with requeteList[i].
                        listeConsultStockElement = ServiceProviderHelper<IStockService>.Instance.DonnerListeConsultStockElementSuivantListeCritere(requeteList, this.ConsultStockParam.UpdatingEntity, 0, out cancel, out dtDernierMvtStock, out serviceResult);
                        this.DtDernierMvtStock = dtDernierMvtStock;
                        if (!serviceResult.IsSuccess)
                        {
                            ThrowBusinessResult(serviceResult); // On quitte la méthode, puisque l'on a une erreur
                        }
                    }

                    // When a rebuild is forced but nothing came back, the tree is only reset from
                    // the parameters. Without forcing, an empty answer leaves the tree as it is.
                    if (forcerReconstructionDonnees)
                    {
                        // Dans les gros cas de test, avec beaucoup d'emplacements, l'éffacement des stocks peut être long
                        // Autant ne rien refaire, si il n'y a rien à repositionner
                        if (listeConsultStockElement == null || listeConsultStockElement.Count == 0)
                        {
                            this.EffacerEtInitialiserStocksElementSuivantParametrage();
                            return;
                        }
                    }

                    // Dans les gros cas de test, avec beaucoup d'emplacements, l'éffacement des stocks peut être long
                    if (listeConsultStockElement != null && listeConsultStockElement.Count > 0)
                    {
                        // The whole tree is reset and refilled only from the answers, so rows that
                        // were loaded but not requested are not kept. The state is held for the
                        // whole rebuild.
                        States.Include(EnChargementProduitIdAutomatique); // Désactiver l'événement de recherche automatique
                        try
                        {
                            EffacerEtInitialiserStocksElementSuivantParametrage();

                            // Idéalement, il faudrait tenter de conserver ce qui est chargé, puis tenter de le raffraichir
                            // plutôt que de tout effacer.
                            // Le fait que le seul argument pris en compte dans le Stock par Localisation soit la société
                            // empêche tout raffraichissement partiel : Soit on se retrouve avec du Stock Localisation sans dépôt et société,
                            // soit on se retrouve avec du stock dépotisé avec les mauvaises sociétés
                            for (int i = 0; i < listeConsultStockElement.Count; i++)
                            {
                                // Position starts at 10, and the remaining steps are shared over
                                // the answers with integer division. If MaximumStep is 100, 4
                                // answers add 22 each and reach 98 before the finally sets the
                                // maximum.
                                wait.Position = wait.Position + ((wait.MaximumStep - 10) / listeConsultStockElement.Count);
                                if (listeConsultStockElement[i] != null && listeConsultStockElement[i].Count > 0)
                                {
                                    // The row is looked up with renvoyerElementParentSiNonTrouve
                                    // set. Requests are in parent-before-child order, so a child's
                                    // row may already exist because its parent's answer was
                                    // grafted earlier in this loop.
                                    var consultStockElementViewParent = RechercherConsultStockElementViewSuivantRequete(requeteList[i], true);
                                    if (consultStockElementViewParent != null)
                                    {
                                        foreach (var consultStockView in listeConsultStockElement[i])
                                        {
                                            // Rows are added to the entity's Details, and the
                                            // view's Details are refreshed afterwards so that they
                                            // show them.
                                            consultStockElementViewParent.Entity.Details.Add(consultStockView);
                                        }

                                        consultStockElementViewParent.Details.Refresh();
                                        consultStockElementViewParent.IsExpanded = true;
                                        consultStockElementViewParent.EstDetailsCharge = true;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            States.Exclude(EnChargementProduitIdAutomatique); // Ractiver event de recherche automatique
                        }

                        // The edit on the tree is closed after the state has been removed.
                        this.Stocks.EndEdit();
                        if (consultStockRequeteSelectionne != null)
                        {
                            // Reprennre de la ligne d'origine
                            var viewSelectionne = RechercherConsultStockElementViewSuivantRequete(consultStockRequeteSelectionne, false);
                            if (viewSelectionne != null)
                            {
                                this.ElementSelectionne = viewSelectionne;
                            }
                        }
                    }
                }
                finally
                {
                    // The bar is filled to its maximum whether the rebuild succeeded or not.
                    wait.Position = wait.MaximumStep;
                    wait.Stop();
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// xdoc:methode
        /// Recherche un element faisant partie des éléments des résultats d'une consultation du stock.
        /// </summary>
        /// <param name="consultStockRequete">Requête de consultation des stocks.</param>
        /// <param name="renvoyerElementParentSiNonTrouve">Renvoyer l'élément identifié à l'origine dans le cas où l'on ne trouve pas d'élément correspondant à la requête.</param>
        /// <returns>Un élément faisant partie des éléments des résultats d'une consultation du stock.</returns>
        private ConsultStockElementView RechercherConsultStockElementViewSuivantRequete(ConsultStockRequete consultStockRequete, bool renvoyerElementParentSiNonTrouve)
        {
            ConsultStockElementView consultStockView = null;
            // An Alcool request always resolves to the first Alcool root, without searching below
            // it.
            if (consultStockRequete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Alcool)
            {
                return this.Stocks.FirstOrDefault(v => v.ConsultStockTypeProduit == ConsultStockTypeProduit.Alcool);
            }

            // Roots are searched in order and the first match wins. An Alcool root is searched
            // itself and then through each of its children, since rows of other types can sit
            // under it. Returns null when no root or child matches.
            foreach (var consultStockViewSecondaire in this.Stocks)
            {
                consultStockView = consultStockViewSecondaire.RechercherElementSuivantRequete(consultStockRequete, this.ConsultStockParam.UpdatingEntity, renvoyerElementParentSiNonTrouve);
                if (consultStockView != null)
                {
                    break;
                }

                if (consultStockViewSecondaire.ConsultStockTypeProduit != ConsultStockTypeProduit.Alcool)
                {
                    continue;
                }

                foreach (var consultStockViewFille in consultStockViewSecondaire.Details)
                {
                    consultStockView = consultStockViewFille.RechercherElementSuivantRequete(consultStockRequete, this.ConsultStockParam.UpdatingEntity, renvoyerElementParentSiNonTrouve);
                    if (consultStockView != null)
                    {
                        break;
                    }
                }

                if (consultStockView != null)
                {
                    break;
                }
            }

            return consultStockView;
        }

        /// <summary>
        /// xdoc:methode
        /// Construit une liste récursive de critère de requête en fonction des données déjà chargées.
        /// </summary>
        /// <param name="viewReference">Elément a partir de laquelle construire la liste des requètes.</param>
        /// <returns>Liste de parcours suivant les éléments chargés.</returns>
        private List<ConsultStockRequete> ConstruireListeRequeteSuivantDonneesChargees(ConsultStockElementView viewReference)
        {
            // Balayage à partir du principal
            var listeRequete = new List<ConsultStockRequete>();

            // Only rows that are both loaded and expanded contribute, and a collapsed or unloaded
            // row cuts off its whole subtree. Example: a loaded, expanded Intrant root with a
            // loaded, expanded child A and a collapsed child B gives requests for the root, A and
            // A's qualifying descendants, and none for B.
            if (viewReference.EstDetailsCharge && viewReference.IsExpanded)
            {
                // On mets dans la liste le stock
                if (viewReference.ConsultStockTypeProduit != ConsultStockTypeProduit.Alcool)
                {
                    // Each request keeps the row's criteria, but its depot and company lists are
                    // replaced by the module's DepotId and SocieteId, and its locations are
                    // cleared.
                    ConsultStockRequete consultStockRequete = DonnerRequeteSuivantElementCourant(viewReference, true);
                    ListHelper.Clear(consultStockRequete.ListeDepots);
                    ListHelper.Clear(consultStockRequete.ListeSocietes);
                    ListHelper.Clear(consultStockRequete.ListeEmplacements);

                    // Si le dépot et la société sont renseignés, on les ajoute à la requête
                    if (!GuidHelper.IsNullOrEmpty(this.DepotId))
                    {
                        ListHelper.AddGuid(consultStockRequete.ListeDepots.Items, this.DepotId.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(this.SocieteId))
                    {
                        ListHelper.AddGuid(consultStockRequete.ListeSocietes.Items, this.SocieteId.Value);
                    }

                    consultStockRequete.AfficherLotsStockZero = this.AfficherLotsStockZero;
                    listeRequete.Add(consultStockRequete);
                }

                // Children are added after their parent, in pre-order, and
                // RaffraichirElementsCharges relies on this when it grafts answers in list order.
                foreach (var consultStockElementViewEnfant in viewReference.Details)
                {
                    var consultStockRequeteSecondaires = ConstruireListeRequeteSuivantDonneesChargees(consultStockElementViewEnfant);
                    if (consultStockRequeteSecondaires == null || consultStockRequeteSecondaires.Count <= 0)
                    {
                        continue;
                    }

                    listeRequete.AddRange(consultStockRequeteSecondaires);
                }
            }

            // Never null: an empty list means that nothing at or below this row is both loaded and
            // expanded.
            return listeRequete;
        }

        #endregion
    }
}
