/*
 * Runs the palletisation tab of the shipment entry. Guard checks run first: pallets must exist in
 * the database, parcels must be selected, a pallet must carry one carrier, a single pallet must be
 * selected, and standard pallets cannot be modified. It then builds pallets automatically from the
 * selected parcels, or breaks pallets back into non-palletised parcels. The shared state is
 * CurrentItem.PalettisationsUI, the view list CurrentItem.ColisNonPalettises and the entity list
 * CurrentItem.UpdatingEntity.ColisNonPalettises. After pallets are built or broken,
 * MiseAJourNbColisRestants and CalculerNbColisNonPal refresh the remaining and selected parcel
 * counts.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Common.UI.Services;
using Lanlavik.GC.GestionCom.Common.UI;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Lanlavik.GC.Menus;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Expeditions.OngletPalettisation;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {

        #region Methodes

        /// <summary>
        /// Casse les palettes indiquées et remet leurs colis dans la liste des colis non palettisés
        /// </summary>
        private void CasserPalettisation(List<Guid> listePaletId)
        {
            // The pallets are unpacked into a deep copy of the entity list of non-palletised
            // parcels, and the view list is rebuilt from that copy after every pallet has been
            // processed.
            List<ColisageUI> listeCol = CloneableManager.DeepCopy(CurrentItem.UpdatingEntity.ColisNonPalettises);

            foreach (Guid paletId in listePaletId)
            {
                PalettisationUIView palet = CurrentItem.PalettisationsUI.FirstOrDefault(p => p.Id.IsEqual(paletId));

                foreach (PalettisationDetailUIView palDet in palet.Details)
                {
                    // Each detail gets back every parcel it held across all identical pallets, and
                    // its per-pallet count is then zeroed. For example, 5 parcels per pallet on 3
                    // pallets with 2 remaining gives 2 + 5 × 3 = 17.
                    palDet.SetValueWithoutEdit(PalettisationDetailUIView.NbColisRestantsProperty, palDet.NbColisRestants + (palDet.NbColis * palet.NbPalettes));
                    palDet.SetValueWithoutEdit(PalettisationDetailUIView.NbColisProperty, 0);
                }

                // MajColisNonPal is called while the pallet is still in PalettisationsUI, so it
                // receives the pallet entity together with the working copy.
                PalettisationTransformation.MajColisNonPal(palet.UpdatingEntity, listeCol);

                CurrentItem.PalettisationsUI.Remove(palet);
                // The remaining counts of the pallets still present are recomputed from the
                // working copy after each removal.
                MiseAJourNbColisRestants(CurrentItem.PalettisationsUI, listeCol);
            }
            // The view list is replaced wholesale, and then its totals and selected-item totals
            // are reinitialised before the selected and total counts are recalculated.
            CurrentItem.ColisNonPalettises.Clear();
            CurrentItem.ColisNonPalettises.AddRangeEntityWithoutMove(listeCol);
            CurrentItem.ColisNonPalettises.InitTotals();
            CurrentItem.ColisNonPalettises.InitDataTotalSelectedItems();
            CalculerNbColisNonPal();
            // Lines with a null EstPremiereLigneColisage are skipped. Each secondary line of a
            // colisage is given the remaining count of the first line that shares its ColisageId.
            foreach (ColisageUIView item in CurrentItem.ColisNonPalettises)
            {
                if (item.EstPremiereLigneColisage.HasValue)
                {
                    if (!item.EstPremiereLigneColisage.Value)
                    {
                        ColisageUIView blPremLigne = CurrentItem.ColisNonPalettises.FirstOrDefault(c => c.EstPremiereLigneColisage.Value && c.ColisageId.IsEqual(item.ColisageId));
                        if (blPremLigne != null)
                        {
                            item.SetValueWithoutEdit(ColisageUIView.NbColisRestantsParentProperty, blPremLigne.NbColisRestants);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Vérifie la présence de palettes dans la base sinon ouvre la modale de saisie de palette
        /// </summary>
        private bool VerifierPresencePalette()
        {
            // The method returns true only when the pallet list is non-empty. When the list is
            // empty it offers to open pallet entry, but it still returns false, so the caller
            // stops.
            bool estPaletteExiste = false;

            BusinessResult result;
            List<Palette> listePalette = ProduitDataProvider.PaletteUIService.DonnerListe(out result).ToList();
            // Any business error from loading the list is raised before the count is examined.
            ThrowBusinessResult(result);
            if (listePalette.Count > 0)
            {
                estPaletteExiste = true;
            }
            else
            {
                if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.AucunePalette"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    // The menu bridge is opened with a splash screen and is disposed as soon as
                    // the pallet entry screen has been requested.
                    using (MenuInterop menuInterop = new MenuInterop(withSplash: true))
                    {
                        menuInterop.OuvrirSaisiePalettes();
                    }
                }
            }
            return estPaletteExiste;
        }

        /// <summary>
        /// Vérifie que l'utilisateur a sélectionné des colis à palettiser
        /// </summary>
        private bool VerifierSelectionColisNonPal()
        {
            bool estSelectionOk = false;
            // The check is based only on the selection of the non-palletised view list. An empty
            // selection shows a warning and returns false.
            if (CurrentItem.ColisNonPalettises.SelectedItems.Count == 0)
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionColisObligatoire"), System.Windows.MessageBoxButton.OK);
            }
            else
            {
                estSelectionOk = true;
            }
            return estSelectionOk;
        }

        /// <summary>
        /// Vérifie que l'utilisateur n'a pas sélectionné des colis ayant des transporteurs différents
        /// </summary>
        private bool VerifierPaletteMonoTransporteur()
        {
            // Only first lines of a colisage contribute a carrier, and distinct carriers are
            // collected with IsEqual. The scan stops at the second distinct carrier. For example,
            // first lines with carriers A, A and B return false when B is reached.
            bool estColisMonoTransporteur = true;
            List<Guid> listeTransporteur = new List<Guid>();
            foreach (ColisageUIView item in CurrentItem.ColisNonPalettises.SelectedItems)
            {
                if ((bool)item.EstPremiereLigneColisage && !listeTransporteur.Exists(t=>t.IsEqual(item.TransporteurId)))
                {
                    listeTransporteur.Add(item.TransporteurId);
                }
                if(listeTransporteur.Count > 1)
                {
                    estColisMonoTransporteur = false;
                    break;
                }
            }
            if (estColisMonoTransporteur == false)
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionMultiTransporteur"), System.Windows.MessageBoxButton.OK);
            }
            return estColisMonoTransporteur;
        }

        /// <summary>
        /// Vérifie que l'utilisateur a sélectionné une seule palette
        /// </summary>
        private bool VerifierSelectionPalet()
        {
            // Any count other than one fails. Zero selected pallets and several selected pallets
            // each show their own warning.
            bool estSelectionPaletOk = true;
            if (CurrentItem.PalettisationsUI.SelectedItems.Count != 1)
            {
                estSelectionPaletOk = false;
                if (CurrentItem.PalettisationsUI.SelectedItems.Count == 0)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionPaletObligatoire"), System.Windows.MessageBoxButton.OK);
                }
                else if (CurrentItem.PalettisationsUI.SelectedItems.Count > 1)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionUneSeulePalet"), System.Windows.MessageBoxButton.OK);
                }
            }
            return estSelectionPaletOk;
        }

        /// <summary>
        /// Returns false with a warning as soon as any selected pallet is flagged EstPaletteStd.
        /// With no selected pallet at all, the loop does not run and the method returns true.
        /// </summary>
        private bool ControlerModificationPalet()
        {
            bool isOk = true;
            foreach (var palettisationUIView in this.CurrentItem.PalettisationsUI.SelectedItems)
            {
                if (((PalettisationUIView) palettisationUIView).EstPaletteStd.Value)
                {
                    isOk = false;
                    break;
                }
            }
            if (!isOk)
            {
                Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.ImpossibleModifierPalSD"), System.Windows.MessageBoxButton.OK);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Construction de la palettisation automatique
        /// </summary>
        private void PalettisationAutomatique()
        {
            // Because && short-circuits, the selection check and its warning are skipped when no
            // pallet exists in the database.
            if (VerifierPresencePalette() && VerifierSelectionColisNonPal())
            {
                int indElement;
                ParamModalePaletAuto paramModale = new ParamModalePaletAuto();
                paramModale.PalettisationAutoUI = new PalettisationAutoUI();
                // The dialog is prefilled from the first pallet-type product found in the document
                // lines, using its Id, its QtColis truncated to int and its Tare. When no such
                // pallet is found, the defaults of a new PalettisationAutoUI are left in place.
                Palette palet = RenvoyerPremiereLignePalet();
                if (palet != null)
                {
                    paramModale.PalettisationAutoUI.PaletteId = palet.Id;
                    paramModale.PalettisationAutoUI.NbColis = (int)palet.QtColis;
                    paramModale.PalettisationAutoUI.Tare = palet.Tare;
                }

                // During a tab change the wait status is already on, so it is switched off for the
                // modal dialog and restored in the finally block.
                if (_estChangementOngletEnCours)
                    Wait.DisableWaitStatus();

                try
                {
                    SaisiePalettisationAutoFormProxy.Instance.ShowDialog(paramModale, DialogHostButton.None);

                }
                finally
                {
                    if (_estChangementOngletEnCours)
                        Wait.EnableWaitStatus();
                }
                // The single-carrier check runs only after the user has chosen automatic mode in
                // the dialog.
                if (paramModale.ModePalettisationEnum == ExpeditionCst.ModePalettisationEnum.Automatique)
                {
                    if (VerifierPaletteMonoTransporteur())
                    {
                        Wait.EnableWaitStatus();

                        try
                        {
                            List<IColisage> lstIcolisage = new List<IColisage>();


                            foreach (ColisageUIView item in CurrentItem.ColisNonPalettises.SelectedItems)
                            {
                                // Only first lines of a colisage are handed to the builder. Their
                                // NbColis is set to the remaining count, or 0 when that count is
                                // null, so the builder distributes only what is still
                                // unpalletised.
                                if ((bool)item.EstPremiereLigneColisage)
                                {
                                    IColisage icol = item.UpdatingEntity;
                                    icol.NbColis = (item.NbColisRestants.HasValue) ? item.NbColisRestants.Value : 0;
                                    lstIcolisage.Add(icol);
                                }
                            }
                            List<Palettisation> lstPalettisation = new List<Palettisation>();
                            List<PalettisationDetail> lstPaletDetail = new List<PalettisationDetail>();
                            // Pallet numbering continues after the highest existing end number.
                            // For example, if the last pallet ends at 12, the new pallets start at
                            // 13.
                            ParamPaletAuto param = new ParamPaletAuto()
                            {
                                NrDebut = ExpeditionUIRules.RenvoyerDernierNrFinPalet(CurrentItem) + 1,
                                QtParPal = paramModale.PalettisationAutoUI.NbColis,
                                PaletteId = paramModale.PalettisationAutoUI.PaletteId,
                                Tare = paramModale.PalettisationAutoUI.Tare
                            };
                            // The builder fills both output lists, the pallets and their details,
                            // from the parameters and the colisage lines.
                            PalettisationRules.ConstruirePalettisationAutomatique(param, lstIcolisage, lstPalettisation, lstPaletDetail);

                            // The new entities are converted against the entity list of
                            // non-palletised parcels and an empty Guid list, and are then appended
                            // to the view.
                            List<PalettisationUI> lstPaletUI = PalettisationTransformation.PalettisationVersPalettisationUI(lstPalettisation, lstPaletDetail, CurrentItem.UpdatingEntity.ColisNonPalettises, new List<Guid> { });
                            CurrentItem.PalettisationsUI.AddRangeEntityWithoutMove(lstPaletUI);
                            indElement = 0;
                            // An index loop is used because removing an element shifts the next
                            // one into the same index, so the index advances only when nothing is
                            // removed. For example, rows [X, Y, X2] with X and X2 palletised: X is
                            // removed at 0, Y is kept and the index moves to 1, then X2 is
                            // removed.
                            while (indElement <= CurrentItem.ColisNonPalettises.Count - 1)
                            {
                                if (lstPaletDetail.Exists(p => p.ColisageId.IsEqual(CurrentItem.ColisNonPalettises[indElement].ColisageId)))
                                {
                                    CurrentItem.ColisNonPalettises.Remove(CurrentItem.ColisNonPalettises[indElement]);
                                }
                                else
                                {
                                    indElement++;
                                }
                            }
                            // The remaining counts of all pallets, old and new, are refreshed from
                            // the entity list once the palletised rows have left the view.
                            MiseAJourNbColisRestants(CurrentItem.PalettisationsUI, CurrentItem.UpdatingEntity.ColisNonPalettises);
                            CalculerNbColisNonPal();

                        }
                        finally
                        {
                            Wait.DisableWaitStatus();
                        }
                        // The item enters edit mode and its EstEnEdition flag is inverted, so the
                        // new pallets are treated as an unsaved change.
                        CurrentItem.BeginEdit();
                        CurrentItem.EstEnEdition = !CurrentItem.EstEnEdition;
                    }
                }
                else if (paramModale.ModePalettisationEnum == ExpeditionCst.ModePalettisationEnum.Manuelle)
                {
                    // While a tab change is in progress the wait status is on; it is switched off
                    // for the manual dialog and restored afterwards even if the dialog throws.
                    if (_estChangementOngletEnCours)
                        Wait.DisableWaitStatus();

                    try
                    {
                        OuvrirSaisiePalettisationEnModale(ExpeditionCst.ModeSaisiePaletEnum.Avec, paramModale.PalettisationAutoUI, true);
                    }
                    finally
                    {
                        if (_estChangementOngletEnCours)
                            Wait.EnableWaitStatus();
                    }


                }
                // Sorting and pallet selection run whatever mode the dialog returned, including
                // when neither branch was taken.
                TrierColisNonPal();
                SelectionnerPalettes();
            }
        }

        /// <summary>
        /// Permet de mettre à jour le nombre de colis restants dans le détail des palets
        /// </summary>
        /// <param name="listePalet">Liste de palet à mettre à jour</param>
        /// <param name="listeColisNonPal">La liste qui contient le détail des parents utilisés dans les palets</param>
        private static void MiseAJourNbColisRestants(ListView<PalettisationUIView> listePalet, List<ColisageUI> listeColisNonPal)
        {
            // Only details flagged as the first line of a pallet are updated. When no first
            // colisage line with the same ColisageId remains in the list, the remaining count
            // becomes 0.
            foreach (PalettisationUIView palet in listePalet)
            {
                foreach (PalettisationDetailUIView detail in palet.Details)
                {
                    if (detail.EstPremiereLignePalet.HasValue)
                    {
                        if (detail.EstPremiereLignePalet.Value)
                        {
                            ColisageUI parent = listeColisNonPal.Find(c => c.ColisageId.IsEqual(detail.ColisageId) && c.EstPremiereLigneColisage);
                            if (parent != null)
                            {
                                detail.SetValueWithoutEdit(PalettisationDetailUIView.NbColisRestantsProperty, parent.NbColisRestants);
                            }
                            else
                            {
                                detail.SetValueWithoutEdit(PalettisationDetailUIView.NbColisRestantsProperty, 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renvoie la première palette présente dans les lignes des documents
        /// </summary>
        /// <returns> la première palette présente dans les lignes des documents</returns>
        private Palette RenvoyerPremiereLignePalet()
        {
            BusinessResult result;
            // This stays Guid.Empty when no palette-type product is found, and DonnerElement is
            // then called with that empty id.
            Guid plusPetitProduitId = Guid.Empty;
            List<Guid> lstProduits = new List<Guid>();
            List<DocumentBase> lstDoc = InstanceFor<DocumentUIService>(DocumentUIService.DefaultDescription).ChargerListeDocuments(ListeVisuelleDocument(false), DocumentChargementEnum.Standard, DocumentDetailChargementEnum.Produit | DocumentDetailChargementEnum.Information, out result);
            if (result.IsSuccess)
            {
                foreach (var d in lstDoc)
                {

                    // Lines are read in NrOrdre order within each document, and documents are read
                    // in list order. lstProduits keeps distinct ids in the order they are first
                    // seen, so the earliest palette product in line order is selected.
                    foreach (var detail in d.Lignes.OrderBy(l => l.DocumentDetailInformation.NrOrdre))
                    {
                        if (detail.Produit != null
                            && !detail.Produit.ProduitId.IsNullOrEmpty()
                            && !lstProduits.Exists(id => id.IsEqual(detail.Produit.ProduitId)))
                        {
                            lstProduits.Add(detail.Produit.ProduitId);
                        }
                    }
                }

                List<ProduitBase> lstProdUi = InstanceFor<ProduitBaseUIService>(ProduitBaseUIService.DefaultDescription).ChargerListeProduit(lstProduits, ProduitBaseChargementEnum.Standard, null, false, out result);
                if (result.IsSuccess)
                {
                    foreach (var produitId in lstProduits)
                    {
                        ProduitBase prod = lstProdUi.Find(p => p.Id.IsEqual(produitId));
                        // The product type is compared with the palette type code ignoring case.
                        // The first match in lstProduits order wins.
                        if (prod != null && string.Equals(prod.TypeProduitId, ProduitCst.TypeProduit.PALETTE, StringComparison.OrdinalIgnoreCase))
                        {
                            plusPetitProduitId = prod.Id;
                            break;
                        }
                    }
                    Palette palette = InstanceFor<PaletteUIService>(PaletteUIService.DefaultDescription).DonnerElement(plusPetitProduitId, out result);
                    if (result.IsSuccess && palette != null)
                    {
                        return palette;
                    }
                }
            }
            // This point is reached on any failed call, or when the last call succeeded but
            // returned no palette. The most recent result is passed to ThrowBusinessResult before
            // the method falls back to null.
            ThrowBusinessResult(result);
            return null;
        }

        /// <summary>
        /// Both counters include only rows whose EstPremiereLigneColisage is true, and false or
        /// null rows are excluded. For example, rows flagged true, false and null count as 1.
        /// </summary>
        private void CalculerNbColisNonPal()
        {
            this.CurrentItem.NbColNonPalSelectionnes = Enumerable.Count(this.CurrentItem.ColisNonPalettises.SelectedItems, p =>
            {
                bool? esPremiereLigneColisage = p.EstPremiereLigneColisage;
                bool flag = true;
                return esPremiereLigneColisage.GetValueOrDefault() == flag & esPremiereLigneColisage.HasValue;
            });
            // The total is counted over the whole view list of non-palletised parcels, while the
            // previous count covers only its selected items.
            this.CurrentItem.NbColNonPal = Enumerable.Count(this.CurrentItem.ColisNonPalettises, p =>
            {
                bool? esPremiereLigneColisage = p.EstPremiereLigneColisage;
                bool flag = true;
                return esPremiereLigneColisage.GetValueOrDefault() == flag & esPremiereLigneColisage.HasValue;
            });
        }
        #endregion
    }
}
