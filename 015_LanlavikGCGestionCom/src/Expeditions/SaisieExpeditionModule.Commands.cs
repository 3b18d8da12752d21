namespace Lanlavik.GC.GestionCom.Expeditions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Globalization;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Libelles;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.Services;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.PrintPreview;
    using CO = Lanlavik.GC.ComptaMat;
    using GC = Lanlavik.GC.GestionCom;
    using GlobalisationLibelle = Lanlavik.Globalization.LanlavikResourceManager;
    using Lanlavik.GC.Common.UIServices;
    using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
    using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
    using Lanlavik.Windows.Controls;
    using Lanlavik.GC.GestionCom.Reports;

    public partial class SaisieExpeditionModule
    {
        #region Commande "ColisageAuto"

        /// <summary>
        /// Gère la méthode ColisageAutomatique.
        /// </summary>
        /// <param name="sender">Objet appelant.</param>
        /// <param name="e">Arguments de l'événement.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        private static void ColisageAutoCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // Holds the pallet ids passed as the command parameter. When it is null, every
            // document is packed again from scratch and the user is asked to confirm first. When
            // it is set, only those pallets are rebuilt, with no confirmation and no clearing of
            // the pallets.
            List<Guid> lstPaletId = null;
            //variable servant à stocker les paletIds passés en paramètre.

            if (e.Parameter is List<Guid>)
            {
                lstPaletId = (List<Guid>)e.Parameter;
            }

            try
            {
                Wait.EnableWaitStatus();

                // The confirmation only appears when packing already exists and this is a full
                // repack. A partial rebuild by pallet id never asks.
                if (e.EntityView.CurrentItem.ColisageUI.Any() && lstPaletId == null)
                {
                    string messBoxMessage = CreeMessageAvertissementColisageAuto(e);

                    // The wait status is turned off while the dialog is open so the user can
                    // answer it.
                    Lanlavik.Wait.DisableWaitStatus();

                    if (Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString(messBoxMessage), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxResult.No) == MessageBoxResult.No)
                    {
                        // The wait status is turned back on before returning because the outer
                        // finally turns it off. The enable and disable calls stay paired either
                        // way.
                        Lanlavik.Wait.EnableWaitStatus();
                        return;
                    }

                    Lanlavik.Wait.EnableWaitStatus();
                }

                SaisieExpeditionModule module = e.EntityView;

                // The batch column is hidden first. GestionAffichageColonneLotApresColisageAuto
                // shows it again only if a packed document needs it.
                module.CurrentItem.VisibiliteColonneLotColisage = Visibility.Collapsed;

                // On a full repack, the pallets and the unpalletised parcels are emptied before
                // new packing is made.
                if (lstPaletId == null)
                {
                    if (module.CurrentItem.PalettisationsUI.Any())
                    {
                        module.CurrentItem.PalettisationsUI.Clear();
                    }

                    try
                    {
                        // ColisageEnCourDeSelection stays true while the collection changes. The
                        // finally resets it even if Clear throws, so the flag never stays set.
                        module.CurrentItem.ColisageEnCourDeSelection = true;
                        if (module.CurrentItem.ColisNonPalettises.Any())
                        {
                            module.CurrentItem.ColisNonPalettises.Clear();
                        }
                    }
                    finally
                    {
                        module.CurrentItem.ColisageEnCourDeSelection = false;
                    }
                }

                // Par defaut on génère le colisage pour tous les documents.
                List<Guid> lstPaletIdCree = new List<Guid>();

                // lstPaletIdCree is given to ChargerListeDocuments. It holds either the requested
                // pallet ids or, on a full repack, the ids of every document of the shipment.
                if (lstPaletId != null && lstPaletId.Any())
                {
                    // Si le colisage nécessite uniquement la re-création de certains palets, on précise seulement le palet concerné
                    lstPaletIdCree.AddRange(lstPaletId);
                }
                else
                {
                    // The existing parcels are cleared only on a full repack. A partial rebuild
                    // keeps them.
                    try
                    {
                        module.CurrentItem.ColisageEnCourDeSelection = true;
                        if (module.CurrentItem.ColisageUI.Any())
                        {
                            module.CurrentItem.ColisageUI.Clear();
                        }
                    }
                    finally
                    {
                        module.CurrentItem.ColisageEnCourDeSelection = false;
                    }

                    // Sinon on colise tous les documents
                    foreach (SelectionDocumentIdView documentId in module.CurrentItem.Documents)
                    {
                        lstPaletIdCree.Add(documentId.DocumentId);
                    }
                }

                // On charge les documents avec les informations nécessaires pour la méthode de colisage.
                BusinessResult br;
                List<DocumentBase> detailDocs = module.InstanceFor<Documents.DocumentUIService>().ChargerListeDocuments(lstPaletIdCree, Documents.DocumentChargementEnum.ToutColisage, DocumentDetailChargementEnum.ChargementActivationColisage | DocumentDetailChargementEnum.ChargementDetailArticle | DocumentDetailChargementEnum.DocumentDetailInformation, out br);
                // A failed load is reported here before its data is used.
                e.EntityView.CheckBusinessResult(br);

                // Récupération des informations nécessaires à la méthode de colisage.
                ParamExped paramExped;
                FournisseurColisage fournColis;   // Contient les produits, familles d'articles, emballages et conditionnements nécessaires
                // Both out values are left null if one of the loads fails.
                e.EntityView.RecuperationDonneesColisageAuto(detailDocs, out paramExped, out fournColis);

                List<ColisageUI> colisagesUI = new List<ColisageUI>();
                // Each document is packed on its own so that no pallet mixes documents. The batch
                // column check is run for each document too.
                foreach (DocumentBase docBase in detailDocs)
                {
                    // Un document à la fois, pour avoir des palettes homogènes.
                    List<Colisage> colisagesDocument = ColisageRules.ColiserDocument(docBase, fournColis, paramExped, e.EntityView.CurrentItem.Id);
                    colisagesUI.AddRange(ColisageTransformation.ColisageEnColisageUI(colisagesDocument));

                    GestionAffichageColonneLotApresColisageAuto(module, fournColis, docBase);
                }

                try
                {
                    module.CurrentItem.ColisageEnCourDeSelection = true;

                    // The flag is raised only around the insertion. AddRangeEntityWithoutMove is
                    // skipped when nothing was produced.
                    if (colisagesUI.Any())
                    {
                        module.CurrentItem.ColisageUI.AddRangeEntityWithoutMove(colisagesUI);
                    }
                }
                finally
                {
                    module.CurrentItem.ColisageEnCourDeSelection = false;
                }

                // The steps run in order: sort, select the parcels, rebuild the unpalletised
                // parcels from the new packing, then select those. The selection of unpalletised
                // parcels relies on the list filled just before it.
                e.EntityView.TrierColisage();

                e.EntityView.SelectionnerColisages();

                MiseAJourColisNonPalEtPalettisationApresColisageAuto(br, module, colisagesUI);

                e.EntityView.SelectionnerColisNonPal();
            }
            finally
            {
                Wait.DisableWaitStatus();
            }

            // This runs after the wait status is released. Every parcel, new or kept, is stamped
            // with the current shipment id without opening an edit.
            foreach (ColisageUIView colisage in e.EntityView.CurrentItem.ColisageUI)
            {
                colisage.SetValueWithoutEdit(ColisageUIView.ExpeditionIdProperty, e.EntityView.CurrentItem.Id);
            }

            // The parcel count and the grid totals are recomputed only after all three collections
            // have been changed.
            e.EntityView.CalculerNombreColis();

            // Recalcul les valeurs des totalisateurs de la datagrid
            e.EntityView.CurrentItem.ColisageUI.InitTotals();
            e.EntityView.CurrentItem.ColisageUI.InitDataTotalSelectedItems();
            e.EntityView.CurrentItem.PalettisationsUI.InitTotals();
            e.EntityView.CurrentItem.PalettisationsUI.InitDataTotalSelectedItems();
            e.EntityView.CurrentItem.ColisNonPalettises.InitTotals();
            e.EntityView.CurrentItem.ColisNonPalettises.InitDataTotalSelectedItems();
        }

        private static void MiseAJourColisNonPalEtPalettisationApresColisageAuto(BusinessResult br, SaisieExpeditionModule module, List<ColisageUI> colisagesUI)
        {
            BusinessResult brColisNonPal;
            // The pallets are deep copied so that InitialiserColisNonPal works on the copy. The
            // displayed pallets change only if the whole operation succeeds.
            List<PalettisationUI> lstPaletCopie = CloneableManager.DeepCopy(module.CurrentItem.UpdatingEntity.PalettisationsUI);

            List<ColisageUI> lstColisNonPalSRModifiee = PalettisationTransformation.InitialiserColisNonPal(
                colisagesUI,
                lstPaletCopie,
                module.InstanceFor<Documents.DocumentUIService>(),
                module.InstanceFor<Tiers.ClientBaseUIService>(),
                module.InstanceFor<Produits.PaletteUIService>(),
                module.InstanceFor<PaletteStdUIService>(),
                out brColisNonPal);

            // The new unpalletised parcels are added only when their own result succeeded and the
            // list is not empty.
            if (brColisNonPal.IsSuccess && lstColisNonPalSRModifiee.Any())
            {
                module.CurrentItem.ColisNonPalettises.AddRangeEntityWithoutMove(lstColisNonPalSRModifiee);
            }

            // The caller's result is merged with this one, so the pallet replacement below depends
            // on both.
            br.Merge(brColisNonPal);

            // Si tout s'est bien passé on met à jour les palettisations en remplaçant le contenu de l'existante
            if (br.IsSuccess && lstPaletCopie.Count > 0)
            {
                // The displayed pallets are replaced by the copy only when at least one copied
                // pallet id is no longer in the current list. The search stops at the first
                // missing one. If all ids are still present, the current list is kept as it is.
                bool palettisationAbsente = false;
                foreach (PalettisationUI palet in lstPaletCopie)
                {
                    palettisationAbsente = !(from pal in module.CurrentItem.PalettisationsUI
                                             where pal.Id == palet.Id
                                             select pal).Any();

                    if (palettisationAbsente)
                    {
                        break;
                    }
                }

                if (palettisationAbsente)
                {
                    module.CurrentItem.PalettisationsUI.Clear();
                    module.CurrentItem.PalettisationsUI.AddRangeEntityWithoutMove(lstPaletCopie);
                }
            }
        }

        private static void GestionAffichageColonneLotApresColisageAuto(SaisieExpeditionModule module, FournisseurColisage fc, DocumentBase document)
        {
            // Once the column is visible, later documents are not checked again.
            if (module.CurrentItem.VisibiliteColonneLotColisage == Visibility.Collapsed)
            {
                foreach (DocumentDetailBase docDetailBase in document.Lignes)
                {
                    // Lines whose product is not in the packing supplier are ignored.
                    ProduitBase produit = fc.Produits.Find(pdt => pdt.Id == docDetailBase.Produit.ProduitId);

                    if (null != produit)
                    {
                        if (produit.ProduitParamStockEtLot.GestionStockLot || produit.ProduitParamStockEtLot.IndicationLot)
                        {
                            // A product spread over several lines with two different non-empty
                            // batches makes the column visible. Lines without a batch are skipped.
                            // For example, batches A, none, A keep it hidden, while batches A and
                            // B show it. The break only leaves the inner loop.
                            List<DocumentDetailBase> produitDocDetails = document.Lignes.FindAll(ligne => ligne.Produit.ProduitId == produit.Id);
                            Guid lotId = Guid.Empty;

                            if (produitDocDetails.Count > 1)
                            {
                                foreach (DocumentDetailBase docDetail in produitDocDetails)
                                {
                                    if (!docDetail.Produit.LotId.IsNullOrEmpty())
                                    {
                                        if (lotId.IsNullOrEmpty())
                                        {
                                            lotId = docDetail.Produit.LotId.Value;
                                        }
                                        else
                                        {
                                            if (lotId != docDetail.Produit.LotId)
                                            {
                                                module.CurrentItem.VisibiliteColonneLotColisage = Visibility.Visible;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Crée le message d'avertissement qui est affiché à l'utilisateur pour la commande "Colisage auto"
        /// </summary>
        /// <param name="e">L'argument de l'événement.</param>
        /// <returns>Le message d'avertissement</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private static string CreeMessageAvertissementColisageAuto(ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // Récupération du messageBoxMessage.
            string messBoxMessage = ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.OngletColisageControl.MsgConfirmationColisageAuto", CultureInfo.CurrentUICulture) + Environment.NewLine;

            // Renvoi de la liste des PaletId qui doivent être cassés par suite du colisage auto
            List<Guid> lstColisageId = new List<Guid>();
            // The ids of every current parcel are collected, not only the selected ones. They are
            // used to find the pallets the repack would break.
            foreach (ColisageUIView col in e.EntityView.CurrentItem.ColisageUI)
            {
                lstColisageId.Add(col.Id);
            }

            List<Guid> lstPaletIdACasser = ExpeditionUIRules.RenvoyerPaletIdACasser(lstColisageId, e.EntityView.CurrentItem);

            // Si certains ont des colisages manuels ou des panachages manuels, on affiche un message d'avertissement
            if (e.EntityView.CurrentItem.ColisageUI.ToList().Find(cui => cui.EstColisageManuel.Value) != null || lstPaletIdACasser.Any())
            {
                messBoxMessage = messBoxMessage + Environment.NewLine + " - " + ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.OngletColisageControl.MsgAnnulationPanachageManuel", CultureInfo.CurrentUICulture);
            }

            // Récupération de la liste des colisages sélectionnés pour mettre un message d'avertissement si nécessaire.
            if (e.EntityView.CurrentItem.ColisageUI.SelectedItems.Count != e.EntityView.CurrentItem.ColisageUI.Count)
            {
                messBoxMessage = messBoxMessage + Environment.NewLine + " - " + ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.OngletColisageControl.MsgColisageAutoSansPriseCompteSelection", CultureInfo.CurrentUICulture);
            }

            // A further warning line is added when existing packing carries SSCC numbers that a
            // repack would discard.
            if (ColisageRules.ColisagesAvecSSCC(ColisageTransformation.ColisageUIEnColisage(e.EntityView.CurrentItem.UpdatingEntity.ColisageUI)))
            {
                messBoxMessage = messBoxMessage + Environment.NewLine + " - " + ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.OngletColisageControl.MsgCasseNrSSCC", CultureInfo.CurrentUICulture);
            }

            // Affichage du messageBox d'annulation
            return messBoxMessage;
        }

        /// <summary>Récupèrera les éléments important à la méthode de colisage, à savoir :
        /// - Les paramètres de l'expédition (colisOptimal, resultatColisage...)
        /// - Le fournisseur de colis, comportant tous les éléments référencés dans les documents (produits, fams d'articles, emballages, conditionnements)
        /// </summary>
        /// <param name="listeDocuments">Documents dont on veut récupérer les données nécessaires au colisage</param>
        /// <param name="parametresExpedition">Paramètres de l'expédition courante</param>
        /// <param name="fc">Fournisseur des éléments nécessaires au colisage</param>
        public void RecuperationDonneesColisageAuto(List<DocumentBase> listeDocuments, out ParamExped parametresExpedition, out FournisseurColisage fc)
        {
            List<Guid> lstProduit = new List<Guid>();
            List<Guid> lstEmballages = new List<Guid>();
            List<Guid> lstConditionnements = new List<Guid>();
            BusinessResult br;

            // Both outs are set to null first, so each early return below leaves them null or
            // partly filled. fc stays null if the shipment settings cannot be read.
            parametresExpedition = null;
            fc = null;

            // "Chargement" des informations nécessaires pour les documents fournis
            foreach (DocumentBase doc in listeDocuments)
            {
                foreach (DocumentDetailBase docDetail in doc.Lignes)
                {
                    // Only lines without detail information are reloaded, one call per line. The
                    // information is copied from the reloaded line that has the same id.
                    if (docDetail.DocumentDetailInformation == null)
                    {
                        // Documents pour lesquels les informations n'ont pas déjà été chargées
                        // => récupération des informations manquantes
                        BusinessResult brDocChargement;
                        DocumentBase docChargement = this.InstanceFor<DocumentUIService>().DonnerDocumentBaseParId(docDetail.Id, DocumentChargementEnum.Ligne, DocumentDetailChargementEnum.DocumentDetailInformation, out brDocChargement);
                        this.ThrowBusinessResult(brDocChargement);
                        // The first failed load ends the whole method.
                        if (brDocChargement.IsSuccess == false)
                        {
                            return;
                        }

                        if (docChargement != null)
                        {
                            foreach (DocumentDetailBase docDet in docChargement.Lignes)
                            {
                                if (docDet.Id == docDetail.Id)
                                {
                                    docDetail.DocumentDetailInformation = docDet.DocumentDetailInformation;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // "Chargement" des entités nécessaires au colisage, contenues dans le fournisseur de colis
            // Initialisation des listes de produits, d'emballages et de conditionnement présentes dans les documents à colisé
            ColisageRules.RenseignerListePourFournisseurColisage(lstProduit, lstEmballages, lstConditionnements, listeDocuments);

            // Récupération des informations d'expédition
            parametresExpedition = this.InstanceFor<ParamExpedUIService>().DonnerElement(out br);
            this.ThrowBusinessResult(br);
            if (br.IsSuccess == false)
            {
                return;
            }

            // Récupération du fournisseur de colis pour le colisage automatique
            fc = new FournisseurColisage();

            // Chargement des produits dans le fournisseur de colis
            List<ProduitBase> produits = this.InstanceFor<ProduitBaseUIService>().ChargerListeProduit(lstProduit, ProduitBaseChargementEnum.ParamStockEtLot | ProduitBaseChargementEnum.ProduitEmballage | ProduitBaseChargementEnum.ProduitConditionnement | ProduitBaseChargementEnum.FicheLogistique, null, false, out br);
            this.ThrowBusinessResult(br);
            if (br.IsSuccess == false)
            {
                return;
            }

            fc.Produits.AddRange(produits); //on prépare le fournisseur.

            // Chargement des familles d'articles dans le fournisseur de colis
            // Création de la liste des ID des familles d'article à charger (càd les familles d'articles référencée par les produits chargés)
            HashSet<Guid> lstFamArt = new HashSet<Guid>();
            foreach (ProduitBase pro in fc.Produits)
            {
                if (pro.ProduitCaracteristique.FamilleId.HasValue)
                {
                    lstFamArt.Add(pro.ProduitCaracteristique.FamilleId.Value);
                }
            }

            // Récupération des éléments du cache de l'ensemble des familles d'article
            // Ne seront conservés que les familles d'articles référencées par les produits chargés
            fc.FamArts.AddRange(this.InstanceFor<FamArtUIService>().DonnerListe(out br).ToList());
            this.ThrowBusinessResult(br);
            if (br.IsSuccess == false)
            {
                return;
            }

            fc.FamArts.RemoveAll(fa => lstFamArt.Contains(fa.Id) == false);

            // Chargement des emballages dans le fournisseur de colis
            IEnumerable<Emballage> emballages = this.InstanceFor<EmballageUIService>().DonnerListe(out br);
            this.ThrowBusinessResult(br);
            // Only packaging referenced by the documents is kept.
            fc.Emballages.AddRange(emballages.Where(embal => lstEmballages.Contains(embal.Id)));

            // Chargement des conditionnement dans le fournisseur
            IEnumerable<Conditionnement> conditionnements = this.InstanceFor<ConditionnementUIService>().DonnerListe(out br);
            this.ThrowBusinessResult(br);
            // Only conditionings referenced by the documents are kept.
            fc.Conditionnements.AddRange(conditionnements.Where(condit => lstConditionnements.Contains(condit.Id)));
        }
        #endregion

        #region Commande "OuvertureLookupExpedition"

        /// <summary>
        /// Obtient la commande d'ouverture de la recherche d'expédition.
        /// </summary>
        public ViewCommand OuvertureLookupExpeditionCommand
        {
            get { return this.GetValue<ViewCommand>(OuvertureLookupExpeditionCommandProperty); }
        }

        /// <summary>
        /// Gère la méthode OuvertureLookupExpedition.
        /// </summary>
        /// <param name="sender">Objet appelant.</param>
        /// <param name="e">Arguments de l'événement.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseExceptionsInUnexpectedLocations")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private static void OuvertureLookupExpeditionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // Only the first selected key is used. If the dialog returns no selection, NrExped is
            // left unchanged.
            LookupHelper lookupHelper = LookupHelper.CreateHelper(e.EntityView);
            lookupHelper.KindId = "GC.GestionCom.Expedition";
            lookupHelper.ShowDialog();

            IList<Guid> guids = lookupHelper.SelectedKeys.Select(Guid.Parse).ToList();

            if (lookupHelper.SelectedKeys.Count > 0)
            {
                BusinessResult br;
                ExpeditionListe expedition = e.EntityView.InstanceFor<ExpeditionLookupUIService>().DonnerElement((Guid)guids.First(), out br);
                // NrExped stores the shipment number, not its id. The screen uses it to decide
                // where to position itself.
                e.EntityView.NrExped = expedition.NrExpedition.Value;
            }
        }
        #endregion


        #region Implementation of EstPossibleTrierColisNonPal

        /// <summary>
        /// Définit la possibilité de pouvoir trier les colis .
        /// </summary>
        public bool EstPossibleTrierColisNonPal
        {
            get { return (bool)this.GetValue(EstPossibleTrierColisNonPalProperty); }
            set { this.SetValue(EstPossibleTrierColisNonPalProperty, value); }
        }
        #endregion

        #region Implementation of ExpanderColisNonPalEtat

        /// <summary>
        /// Définit si l'expander des colis non palettisés est ouvert.
        /// </summary>
        [DependOn("CurrentItem.ColisNonPalettises.IsEmpty")]
        public bool ExpanderColisNonPalEtat
        {
            // The expander is open exactly when there are still unpalletised parcels. It is
            // recalculated through DependOn whenever IsEmpty changes.
            get { return !CurrentItem.ColisNonPalettises.IsEmpty; }
        }
        #endregion

        #region Implementation of ExpanderColisNonPalTitre

        /// <summary>
        /// Obtient le titre de l'expander des colis non palettisés.
        /// </summary>
        [DependOn(nameof(ExpanderColisNonPalEtat))]
        public string ExpanderColisNonPalTitre
        {
            get
            {
                // The title follows the expander state. It says all parcels are on pallets when
                // the list is empty, and otherwise says some parcels remain to be palletised.
                if (!this.ExpanderColisNonPalEtat)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.ColisTousPalettises");
                }

                return ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.ColisRestantAPalettiser");
            }
        }
        #endregion
    }
}
