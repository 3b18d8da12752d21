/*
 * Implements two commands of the shipment entry screen and two grouping helpers for its lists. The
 * mixing command checks that the selected packages all belong to one document and can all be
 * changed. It passes them to a mixing dialog, then rebuilds the current item's package list,
 * unpalletised packages, palletisations, package numbering and totals from what the dialog
 * returns. The invoice command checks that exactly one document is selected and that it may be
 * changed, saves pending edits and opens document entry for it. All of this works on the
 * collections of e.EntityView.CurrentItem, which are edited in place and then re-totalled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Menus;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Module pour l'UI custom <see cref="ExpeditionUI" />.
    /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region View Commands

        #region Panacher Command
        /// <summary>
        /// Mixes the selected packages into new ones. Selection checks, SSCC and pallet
        /// confirmations and the dialog come first; the UI is rebuilt only if the dialog is not
        /// cancelled. The final block (expedition id, package count, totals) still runs when the
        /// pallet confirmation is refused or the dialog is cancelled, but not after an early
        /// return.
        /// </summary>
        private static void PanacherCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // An empty selection stops here with a warning, so First() on the next line always
            // finds an item.
            if (!e.EntityView.CurrentItem.ColisageUI.SelectedItems.Any())
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletColisageControl.SelectionColisObligatoire"));
                return;
            }

            // The first selected package fixes the document; every other package is compared
            // against it.
            Guid documentIdTraite = e.EntityView.CurrentItem.ColisageUI.SelectedItems.First().DocumentId;
            List<ColisageUI> colisagesUI = new List<ColisageUI>();
            List<Guid> idColisagesAssembles = new List<Guid>();

            // After the loop below, this holds the PoidLigne of the last selected package. Every
            // new package gets this weight.
            int? nouveauPoids = 0;

            // Both rules are checked over the whole selection before anything is collected, so one
            // bad package cancels the command with no side effects.
            foreach (var item in e.EntityView.CurrentItem.ColisageUI.SelectedItems)
            {
                // Tous les colis selectionnés doivent appartenir à un même document
                if (!GuidHelper.IsEqual(item.DocumentId, documentIdTraite))
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletColisageControl.PanachageMultiDocument"));
                    return;
                }

                // Tous les colis selectionnés doivent être modifiables
                if (!item.EstModifiable.Value)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletColisageControl.ColisageNonModifiable"));
                    return;
                }
            }

            // Collects the underlying entities to send to the dialog. It also collects the ids of
            // the packages that will be removed from the lists once mixing is accepted.
            foreach (ColisageUIView colisage in e.EntityView.CurrentItem.ColisageUI.SelectedItems)
            {
                colisagesUI.Add(colisage.UpdatingEntity);
                idColisagesAssembles.Add(colisage.ColisageId);
                nouveauPoids = colisage.PoidLigne;
            }

            // If any selected package carries an SSCC number, the user must confirm. The default
            // button is No, and answering No leaves the method at once.
            if (ColisageRules.ColisagesAvecSSCC(ColisageTransformation.ColisageUIEnColisage(colisagesUI)))
            {
                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetStringByLanguage("GestionCom.Expeditions.OngletColisageControl.MsgCasseNrSSCC", CultureInfo.CurrentUICulture), MessageBoxButton.YesNo, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    return;
                }
            }

            // récupération des Id des TypeColisUtilisation de type Palette présents unqiquement dans les colis panachés (un par palette détruite)
            var paletIdACasser = ExpeditionUIRules.RenvoyerPaletIdACasser(idColisagesAssembles, e.EntityView.CurrentItem);
            // The question is asked only when the mix would break pallets; with an empty list the
            // mixing goes ahead without asking. Refusing skips straight to the final refresh
            // block.
            if (paletIdACasser.Count == 0 || DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletColisageControl.ConfirmationCassagePalette"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                ParamsPanachage paramsPanachage = new ParamsPanachage();

                // On peut avoir des ElementAColiser (de ligne de doc qui n'ont jamais été colisée) ou des Etapes panachages (Colisages déjà existants)
                if (colisagesUI.Any(c => !GuidHelper.IsNullOrEmpty(c.ColisageId)))
                {
                    // If at least one selected package already has a ColisageId, the whole
                    // selection is sent as mixing steps of existing packages.
                    paramsPanachage.Etapes.AddRange(ColisageTransformation.ColisageUIEnEtapePanachage(colisagesUI));
                }
                else
                {
                    // Otherwise the selection is turned into items to pack and regrouped by
                    // document line before being given to the dialog.
                    List<ElementAColiser> elements = ColisageTransformation.ColisageUIEnElementAColiser(colisagesUI);
                    ColisageRules.RegrouperElementAColiserParLigneDeDoc(elements);
                    paramsPanachage.Elements = elements;

                    Guid emballageId = Guid.Empty;

                    // The packaging passed to the dialog is that of the first selected package
                    // with a non-empty EmballageId, or Guid.Empty if none has one.
                    foreach (ColisageUI c in colisagesUI)
                    {
                        if (!GuidHelper.IsNullOrEmpty(c.EmballageId))
                        {
                            emballageId = c.EmballageId;
                            break;
                        }
                    }

                    paramsPanachage.EmballageId = emballageId;
                }

                // Starts empty. The packages that come back from the dialog are read from this
                // list after it closes.
                paramsPanachage.Colisages = new List<Colisage>();

                // Any result other than Cancel counts as accepted.
                if (UIFormProxy<SaisiePanachageFormProxy>.Instance.ShowDialog(paramsPanachage, Windows.Host.DialogHostButton.None) != DialogResult.Cancel)
                {
                    // si il existait au moins une palette détruites (dans le panacahge en cours) contenant au moins une UT d'utilisation
                    // on declenche et affiche le résultat du casse de palettes
                    if (paletIdACasser.Count > 0)
                    {
                        // Pallets are broken only after the dialog is accepted, and only when the
                        // mix included pallet-held packages.
                        e.EntityView.CasserPalettisation(paletIdACasser);
                    }

                    // Maj des colisages dans l'UI
                    foreach (var idColisageAssemble in idColisagesAssembles)
                    {
                        // on supprime de la listeview les colis qui ont panachés
                        // (note : comme il est possible de panacher des colisages preexistants, on boucle sur idColisagesAssembles qui est une liste de Id de tous les colis à détruire
                        for (int iCol = 0; iCol <= e.EntityView.CurrentItem.ColisageUI.Count - 1; iCol++)
                        {
                            // Removes every row whose ColisageId matches an assembled package.
                            // Rows are removed directly from the displayed list rather than by
                            // reloading all packages.
                            if (GuidHelper.IsEqual(e.EntityView.CurrentItem.ColisageUI[iCol].ColisageId, idColisageAssemble))
                            {
                                e.EntityView.CurrentItem.ColisageUI.Remove(e.EntityView.CurrentItem.ColisageUI[iCol]);
                            }
                        }

                        // en plus on supprime ces colis de la liste des colis non palettisés (car onveut eviter de recharger tous les colis non modifiés pour optimiser le temps du panachage)
                        for (int iCol = 0; iCol <= e.EntityView.CurrentItem.ColisNonPalettises.Count - 1; iCol++)
                        {
                            // The same ids are also removed from the unpalletised list. The new
                            // packages are added to it later from the palletisation result.
                            if (GuidHelper.IsEqual(e.EntityView.CurrentItem.ColisNonPalettises[iCol].ColisageId, idColisageAssemble))
                            {
                                e.EntityView.CurrentItem.ColisNonPalettises.Remove(e.EntityView.CurrentItem.ColisNonPalettises[iCol]);
                            }
                        }
                    }

                    // Ajout des nouveaux colisages dans l'UI
                    DocumentUIService documentService = e.EntityView.InstanceFor<DocumentUIService>();
                    BusinessResult resultDoc;
                    // Reloads the processed document with all details. Load errors go into
                    // resultDoc, which later collects product load errors as well.
                    List<DocumentBase> docs = documentService.ChargerListeDocuments(new List<Guid>
                    {
                        documentIdTraite
                    }, DocumentChargementEnum.DocParId, DocumentDetailChargementEnum.All, out resultDoc);

                    // merge du résultat de chargement
                    ParamExped paramExped;
                    FournisseurColisage fournisseurColisage;
                    // Builds the shipping parameters and the packaging supplier, with its product
                    // list, from the reloaded document. Both are needed to pack the remaining
                    // items.
                    e.EntityView.RecuperationDonneesColisageAuto(docs, out paramExped, out fournisseurColisage);
                    foreach (Colisage colisage in paramsPanachage.Colisages)
                    {
                        // On vient charger les infos produits
                        foreach (var colisageDetailBase in colisage.Details)
                        {
                            // Only details not linked to a document line need their product loaded
                            // here. Each product is added once, checked by Id, to the supplier's
                            // products.
                            if (GuidHelper.IsNullOrEmpty(colisageDetailBase.DocDetailId))
                            {
                                if (colisageDetailBase.ProduitId.HasValue && !fournisseurColisage.Produits.Any(produit => produit.Id == colisageDetailBase.ProduitId))
                                {
                                    BusinessResult resultProduit;
                                    fournisseurColisage.Produits.Add(e.EntityView.InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(colisageDetailBase.ProduitId.Value, ProduitBaseChargementEnum.Entete | ProduitBaseChargementEnum.PaletteDefinitionGenerale, out resultProduit));
                                    resultDoc.Merge(resultProduit);
                                }
                            }
                        }
                    }

                    // Load results are checked once, after all product loads have been merged.
                    e.EntityView.CheckBusinessResult(resultDoc);
                    ColisageRules.TrierColisage(paramsPanachage.Colisages);

                    // The packages returned by the dialog are converted first. Packages built from
                    // the remaining items are appended after them.
                    List<ColisageUI> lstColisagesUI = ColisageTransformation.ColisageEnColisageUI(paramsPanachage.Colisages);

                    // Renseigne le QteParColis en reprenant les informations des documents
                    foreach (var elementAColiser in paramsPanachage.Elements)
                    {
                        // Copies the per-package quantity from the reloaded document line onto
                        // each item. Items whose document or line is not found keep their current
                        // value.
                        DocumentBase docApresAssembleur = docs.Find(doc => GuidHelper.IsEqual(doc.Id, elementAColiser.DocId));
                        if (docApresAssembleur != null)
                        {
                            DocumentDetailBase ligne = docApresAssembleur.Lignes.Find(l => GuidHelper.IsEqual(l.Id, elementAColiser.DocLigneId));
                            if (ligne != null)
                            {
                                elementAColiser.QtParColis = ligne.DocumentDetailInformation.QtParColis;
                            }
                        }
                    }

                    // Packs the remaining items with the supplier and shipping parameters obtained
                    // above.
                    List<Colisage> colisagesAssemblees = ColisageRules.ColiserElementsAColiser(paramsPanachage.Elements, fournisseurColisage, paramExped);
                    List<ColisageUI> colisagesPanachesUI = ColisageTransformation.ColisageEnColisageUI(colisagesAssemblees);
                    lstColisagesUI.AddRange(colisagesPanachesUI);

                    // Every new package, from the dialog or from packing, gets the saved weight
                    // and is flagged as manual.
                    foreach (ColisageUI colisage in lstColisagesUI)
                    {
                        colisage.PoidLigne = nouveauPoids.Value;
                        colisage.EstColisageManuel = true;
                    }

                    // New rows are added without moving the current position of the list.
                    e.EntityView.CurrentItem.ColisageUI.AddRangeEntityWithoutMove(lstColisagesUI);

                    // Initialisation des PalettisationUI
                    var palletisationsUICopy = CloneableManager.DeepCopy(e.EntityView.CurrentItem.UpdatingEntity.PalettisationsUI);

                    // on modifie la dernière palette (vide pour l'utilisateur lors du panachage) en la basant sur les colisages fraichement crees
                    List<ColisageUI> colisNoPallFRestant = PalettisationTransformation.InitialiserColisNonPal(lstColisagesUI, palletisationsUICopy,
                                                                                                               e.EntityView.InstanceFor<DocumentUIService>(), e.EntityView.InstanceFor<ClientBaseUIService>(), e.EntityView.InstanceFor<PaletteUIService>(),
                                                                                                               e.EntityView.InstanceFor<PaletteStdUIService>(), out var resultPalletisation);

                    if (resultPalletisation.IsSuccess)
                    {
                        e.EntityView.CurrentItem.PalettisationsUI.Clear();
                        e.EntityView.CurrentItem.PalettisationsUI.AddRangeEntityWithoutMove(palletisationsUICopy);
                        e.EntityView.CurrentItem.ColisNonPalettises.AddRangeEntityWithoutMove(colisNoPallFRestant);
                    }

                    // The palletisation result is raised whether it succeeded or not, after any
                    // successful changes have been applied.
                    e.EntityView.ThrowBusinessResult(resultPalletisation);

                    // Renseigne les indicateurs
                    var colisagesManuels = new List<Guid>();
                    // First pass: collects, without duplicates, the document lines that have at
                    // least one manual package.
                    foreach (ColisageUIView colisage in e.EntityView.CurrentItem.ColisageUI)
                    {
                        if (colisage.EstColisageManuel.HasValue && colisage.EstColisageManuel.Value && !GuidHelper.IsNullOrEmpty(colisage.DocDetailId))
                        {
                            if (!colisagesManuels.Contains(colisage.DocDetailId.Value))
                            {
                                colisagesManuels.Add(colisage.DocDetailId.Value);
                            }
                        }
                    }

                    // Second pass: marks every package of those document lines as manual. For
                    // example, if line L has one manual row and two automatic rows, all three end
                    // up manual.
                    foreach (ColisageUIView colisage in e.EntityView.CurrentItem.ColisageUI)
                    {
                        if (colisage.DocDetailId.HasValue)
                        {
                            if (!colisage.EstColisageManuel.Value)
                            {
                                if (colisagesManuels.Contains(colisage.DocDetailId.Value))
                                {
                                    colisage.SetValueWithoutEdit(ColisageUIView.EstColisageManuelProperty, true);
                                }
                            }
                        }
                    }

                    // Numbers packages in sequence over the first row of each package group. For
                    // example, NbColis 3 then 2 gives ranges 1–3 and 4–5.
                    int nrDebut = 0;
                    foreach (var item in e.EntityView.CurrentItem.ColisageUI)
                    {
                        if (item.EstPremiereLigneColisage.Value)
                        {
                            item.SetValueWithoutEdit(ColisageUIView.NrDebutProperty, ++nrDebut);
                            item.SetValueWithoutEdit(ColisageUIView.NrFinProperty, item.NrDebut.Value + item.NbColis.Value - 1);
                            nrDebut = item.NrFin.Value;

                            // Copies the range onto every row with the same document and document
                            // line, so all rows of a group show the same range.
                            foreach (ColisageUIView colisageUiView in e.EntityView.CurrentItem.ColisageUI.Where(colUI => colUI.DocDetailId == item.DocDetailId && colUI.DocumentId == item.DocumentId))
                            {
                                colisageUiView.SetValueWithoutEdit(ColisageUIView.NrDebutProperty, item.NrDebut.Value);
                                colisageUiView.SetValueWithoutEdit(ColisageUIView.NrFinProperty, item.NrFin.Value);
                            }
                        }
                    }

                    // Re-sorts and restores the selection after the list was edited.
                    e.EntityView.TrierColisage();
                    e.EntityView.SelectionnerColisages();
                }
            }

            // Stamps every package row with the current expedition id, including rows kept when
            // mixing was refused or cancelled.
            foreach (var item in e.EntityView.CurrentItem.ColisageUI)
            {
                item.SetValueWithoutEdit(ColisageUIView.ExpeditionIdProperty, e.EntityView.CurrentItem.Id);
            }

            e.EntityView.CalculerNombreColis();

            // Totals and selection totals are rebuilt for all three lists, since any of them may
            // have changed.
            e.EntityView.CurrentItem.ColisageUI.InitTotals();
            e.EntityView.CurrentItem.ColisageUI.InitDataTotalSelectedItems();
            e.EntityView.CurrentItem.ColisNonPalettises.InitTotals();
            e.EntityView.CurrentItem.ColisNonPalettises.InitDataTotalSelectedItems();
            e.EntityView.CurrentItem.PalettisationsUI.InitTotals();
            e.EntityView.CurrentItem.PalettisationsUI.InitDataTotalSelectedItems();
        }
        #endregion

        #region ModifierFacture Command
        /// <summary>
        /// Opens the selected document in document entry. This requires exactly one selected
        /// document, a central site and a document not yet posted to accounts; pending shipment
        /// changes are saved first.
        /// </summary>
        private static void ModifierFactureCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            bool modifierFacture = true;

            // Vérification si une seule Facture a été sélectionnée
            if (e.EntityView.CurrentItem.Documents.SelectedItems.Count != 1)
            {
                modifierFacture = false;
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.PlusieursDocuments"));
                return;
            }

            // Looks the selection up in the full Documents list by DocumentId to get the editable
            // row and its document.
            var documentUpdatable = e.EntityView.CurrentItem.Documents.FirstOrDefault(doc => GuidHelper.IsEqual(doc.DocumentId, e.EntityView.CurrentItem.Documents.SelectedItems[0].DocumentId));

            // Vérification Facture comptabilisée
            if (modifierFacture)
            {
                // Refused when the folder is not on a central site, or when the document is
                // already posted to accounts.
                if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral || documentUpdatable.Document.DocumentInformation.EstComptabilise)
                {
                    modifierFacture = false;
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.DocumentComptabilise", documentUpdatable.TypeDoc, documentUpdatable.NumeroDoc));
                }
            }

            // When the shipment has changes to record, the user is told and the default save runs
            // before document entry opens.
            if (modifierFacture && e.EntityView.IsRecordable)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.Erreur.Expedition.ModificationDocument"), MessageBoxButton.OK);
                e.EntityView.Manager.SaveExecutedDefault(e);
            }

            if (modifierFacture)
            {
                // Appel à la saisie de document
                using (var menu = new MenuInterop(true))
                {
                    // The menu interop object is disposed as soon as document entry has been
                    // requested.
                    menu.OuvrirSaisieDocument(documentUpdatable.TypeDoc, documentUpdatable.NumeroDoc, documentUpdatable.SocieteCode);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets the UI view command.
        /// </summary>
        /// <value>The <see cref="Lanlavik.Windows.Input.ViewCommand" />.</value>
        public Lanlavik.Windows.Input.ViewCommand PanacherCommand
        {
            get
            {
                return this.GetValue(PanacherCommandProperty);
            }
        }

        /// <summary>
        /// Gets the UI view command.
        /// </summary>
        /// <value>The <see cref="Lanlavik.Windows.Input.ViewCommand" />.</value>
        public Lanlavik.Windows.Input.ViewCommand ColisageAutoCommand
        {
            get
            {
                return this.GetValue(ColisageAutoCommandProperty);
            }
        }
        #endregion // View Commands

        #region Private Methods

        /// <summary>
        /// Applique le regroupement du <see cref="UIItem.Documents" /> sur leur propre regroupmeent
        /// </summary>
        /// <param name="expeditionUIView">Liste du UI à regrouper</param>
        private static void AppliquerRegroupement(ExpeditionUIView expeditionUIView)
        {
            // Current group and sort descriptions are copied before clearing, so they can be
            // re-added afterwards.
            var listGrouped = expeditionUIView.Documents.GroupDescriptions.ToList();
            var listSorted = expeditionUIView.Documents.SortDescriptions.ToList();

            // Any edit in progress is ended before the descriptions are changed.
            if (((OwnedEditableObjectBase)expeditionUIView.Documents).IsEditing)
            {
                ((OwnedEditableObjectBase)expeditionUIView.Documents).EndEdit();
            }

            expeditionUIView.Documents.GroupDescriptions.Clear();
            expeditionUIView.Documents.SortDescriptions.Clear();

            // With nothing to restore, the list stays ungrouped and unsorted.
            if (listGrouped.Any() || listSorted.Any())
            {
                // Deferring the refresh makes the view rebuild once after all descriptions are
                // re-added, not after each one.
                using (((OwnedEditableObjectBase)expeditionUIView.Documents).DeferRefresh())
                {
                    foreach (var groupDescription in listGrouped)
                    {
                        // The Contains checks keep a description from being added twice.
                        if (!expeditionUIView.Documents.GroupDescriptions.Contains(groupDescription))
                        {
                            expeditionUIView.Documents.GroupDescriptions.Add(groupDescription as PropertyGroupDescription);
                        }
                    }

                    foreach (var sortDescription in listSorted)
                    {
                        if (!expeditionUIView.Documents.SortDescriptions.Contains(sortDescription))
                        {
                            expeditionUIView.Documents.SortDescriptions.Add(sortDescription);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applique le regroupement du <see cref="UIItem.LignesBonTransportDetail" /> sur <see cref="UIItem.LibGroupTranspBonTransport" />
        /// </summary>
        private void AppliquerRegroupementBonTransport()
        {
            // Replaces any existing grouping with a single grouping on LibGroupTranspBonTransport.
            CurrentItem.LignesBonTransportDetail.GroupDescriptions.Clear();
            CurrentItem.LignesBonTransportDetail.GroupDescriptions.Add(new PropertyGroupDescription("LibGroupTranspBonTransport"));

            // Force le recalcul de tous les boutons de sélection, afin que les documents initialement sélectionnés apparaissent comme tels à la fin du recalcul.
            foreach (var document in CurrentItem.LignesBonTransportDetail)
            {
                // Setting false then true forces each row's selection state to recompute; every
                // row ends up selected.
                document.IsSelected = false;
                document.IsSelected = true;
            }
        }
        #endregion // Private Methods
    }
}
