using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Application;
using Lanlavik.Windows.Resources.Controls;
using Lanlavik.Windows.Common;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Reporting;
using Lanlavik.Windows.ActionApplication;
using Lanlavik.Client;
using Lanlavik.Data;
using Lanlavik.Data.Client;
using Lanlavik.Data.Providers;
using Lanlavik.Data.Requirements;
using Lanlavik.Data.Transactions;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Validation;
using Lanlavik.Rule;
using Lanlavik.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data.Descriptions;
using Lanlavik.Reporting;
using Lanlavik.IO;
using Lanlavik.Diagnostics;
using Lanlavik.Globalization;
using Lanlavik.DataServices.Infrastructure;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UIContracts;

using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Paiements;
using Lanlavik.GC.GestionCom.Contrats;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Interop.CFGIPGeneral;
using Lanlavik.GC.GestionCom.Interop.ComptabiliteMatiere;
using Lanlavik.GC.GestionCom.Demandes;
using Lanlavik.GC.GestionCom.Noeuds;
using Lanlavik.GC.GestionCom.BonPreparation;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.GestionCom.Expeditions.NavigationExpedition;
using Lanlavik.GC.Cuverie.Production;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Lookup.Tiers;
using Lanlavik.GC.GestionCom.Lookup.Interop.CFGIP;
using Lanlavik.GC.GestionCom.Lookup.Interop.CFGIP.Client;
using Lanlavik.GC.GestionCom.Lookup.Interop.CFGIP.Contracts;
using Lanlavik.GC.GestionCom.Lookup.Products;

using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Cuverie.Rules;


using Lanlavik.GC.GestionCom.Tiers .SaisieTiers;
using Lanlavik.GC.GestionCom.Lookup.Interop.CFGIP.Contracts.SaisieSociete;

using Lanlavik.GC.GestionCom.Contracts.Balance;
using Lanlavik.Reporting.Data;

using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;

using IW.Windows;

using GC.Common.UIContracts;
using GC.Common.Rules;


using Tools.IP.GC;
using Tools.ExternalMapping.IW.GC;
using CO.ExternalEntities;



namespace Lanlavik.GC.GestionCom.Expeditions
{
     /// <summary>
        /// Corps de la séquence contenant les 2 listes et le détail de l'élément
        /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region PalettisationAutoCommand

        /// <summary>
        /// OuvrirSaisiePalettisationEnModale(ExpeditionCst.ModeSaisiePaletEnum param,PalettisationAutoUI paramPaletAuto, bool multiSelection)
        /// => param : paramètre clef de l'appel de la méthode
        /// => paramPaletAuto : Palettisation automatique
        /// => multiSelection : ?
        ///
        ///  Création en mode automatique d'une palettisation =>
        ///     param = autoPalettisation;
        ///     paramPaletAuto = paramPaletAuto.SelectedItem;
        ///  Création en mode auto d'une palettisation dynamique =>
        ///     param = autoPalettisation;
        ///     paramPaletAuto = paramPaletAuto.DynSelectedItem;
        ///  Création en mode manuel d'une palettisation =>
        ///     param = manuelCreationPalettisation;
        ///     paramPaletAuto = null;
        ///  Modification en mode manuel d'une palettisation =>
        ///     param = manuelModificationPalettisation;
        ///     paramPaletAuto = null;
        /// </summary>
        /// <param name="multiSelection"> ? </param>
        public void OuvrirSaisiePalettisationEnModale(ExpeditionCst.ModeSaisiePaletEnum param,PalettisationAutoUI paramPaletAuto, bool multiSelection)
        {
            // Controle de la création/modification d'une palettisation
            if (CurrentItem != null && ControlerModePalettisation(param, multiSelection, true))
            {
                // Récupération du ParamPal à destination du formulaire de saisie des palettes
                ParamPalet param_Pal = new ParamPalet();
                param_Pal.ModeSaisiePalet = param;

                // Récupération de la palettisation sélectionnée en cas de modification d'une palettisation
                PalettisationUI palettisationSelectionnee = new PalettisationUI();

                // Navigation entre palettes
                if (param == ExpeditionCst.ModeSaisiePaletEnum.manuelNavigation)
                {
                    List<PalettisationUI> listeNavigation = InitialiserListeNavigation();
                    param_Pal.ListePaletUINavigation = listeNavigation;
                }
                else
                {
                    // Récupération de la liste des colis à palettiser
                    List<ColisageUI> colisageSelectionne = new List<ColisageUI>();
                    // Works on a deep copy of the unpalletised parcels, so the pallet dialog can
                    // change or drop the parcels it receives without touching the shipment until
                    // the user validates.
                    List<ColisageUI> colisageCourant = CloneableManager.DeepCopy(CurrentItem.UpdatingEntity.ColisNonPalettises);
                    foreach (ColisageUIView colisageUI in CurrentItem.ColisNonPalettises.SelectedItems)
                    {
                        // A parcel can span several grid lines; only its first line is taken, and
                        // it pulls in every copied line that shares the ColisageId. Selecting
                        // other lines of the same parcel adds nothing, so no line is sent twice.
                        if (colisageUI.EstPremiereLigneColisage.Value == true)
                        {
                            List<ColisageUI> lsColisageUI = colisageCourant.FindAll(delegate(ColisageUI c) { return GuidHelper.IsEqual(c.ColisageId, colisageUI.ColisageId); });
                            colisageSelectionne.AddRange(lsColisageUI);
                        }
                    }
                    // When no first line is selected the list is empty rather than null.
                    param_Pal.ListeColisNonPal = colisageSelectionne;

                    // Récupération de la palette sélectionnée
                    if (param == ExpeditionCst.ModeSaisiePaletEnum.manuelCreationPalettisation)
                    {
                        // Création (nouvelle) d'une palette
                        CreerPaletteAvecParam(paramPaletAuto, palettisationSelectionnee, param_Pal);
                    }
                    else
                    {
                        // Modification d'une palette
                        if (multiSelection == true)
                        {
                            // With several pallets selected, only the first selected pallet is
                            // edited; the rest of the selection is ignored here.
                            palettisationSelectionnee = CloneableManager.DeepCopy(CurrentItem.PalettisationsUI.SelectedItems.First().UpdatingEntity);
                        }
                        else if (CurrentItem.PalettisationsUI.CurrentItem != null)
                        {
                            palettisationSelectionnee = CloneableManager.DeepCopy(CurrentItem.PalettisationsUI.CurrentItem.UpdatingEntity);
                        }
                    }                        
                }
                // In navigation mode, or in modification mode with no current pallet, this is
                // still the empty PalettisationUI created above, never null.
                param_Pal.PalettisationUI = palettisationSelectionnee;

                // Affichage de l'écran de saisie de palettisation
                DialogResult res = UIFormProxy<SaisiePalettisationFormProxy>.Instance.OuvrirSaisieEnModale(param_Pal);
                // Navigation only browses pallets, so a validated navigation dialog must not
                // change the pallet list or the unpalletised parcels.
                if (res == DialogResult.Valider && param != ExpeditionCst.ModeSaisiePaletEnum.manuelNavigation)
                {
                    // Suppression et remplacement de la palettisation dans la liste du nouveau détail d'expédition
                    if (param == ExpeditionCst.ModeSaisiePaletEnum.manuelModificationPalettisation)
                    {
                        // First throws when no pallet has the edited Id, so the dialog must keep
                        // the Id of the pallet it was given.
                        PalettisationUIView palMasquee = CurrentItem.PalettisationsUI.First(p => GuidHelper.IsEqual(p.Id, param_Pal.PalettisationUI.Id));
                        int index = CurrentItem.PalettisationsUI.IndexOf(palMasquee);

                        // The pallet is removed and the edited copy put back at the same index, so
                        // its position in the list stays the same. For example, a pallet at index
                        // 2 comes back at index 2.
                        CurrentItem.PalettisationsUI.Remove(palMasquee);
                        if (index > -1)
                            CurrentItem.PalettisationsUI.InsertEntity(index, param_Pal.PalettisationUI);
                        else
                            CurrentItem.PalettisationsUI.AddEntity(param_Pal.PalettisationUI);

                        // The pallet just replaced is made the list's current item, since the check
                        // works on the current item. An overlap of pallet numbers raises a business
                        // error after the list has already been changed.
                        PalettisationUIView palModifiee = CurrentItem.PalettisationsUI.First(p => GuidHelper.IsEqual(p.Id, param_Pal.PalettisationUI.Id));
                        CurrentItem.PalettisationsUI.MoveCurrentTo(palModifiee);
                        if (!CurrentItem.ControlerCoherenceNrPalet(palModifiee.NrDebut.Value))
                        {
                            BusinessResult busRes = new BusinessResult();
                            busRes.Violations.Add(BusinessErrorKindsGestionCom.Palettisation.ChevauchementNrPalet, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Palettisation.ChevauchementNrPalet);
                            ThrowBusinessResult(busRes);
                        }
                    }
                    else
                    {
                        CurrentItem.PalettisationsUI.AddEntity(param_Pal.PalettisationUI);
                    }

                    // Maj des colis non palettisés
                    List<ColisageUI> listeRestante = CurrentItem.UpdatingEntity.ColisNonPalettises;
                    // MajColisNonPal is given the entity's own list, and the view collection is
                    // then rebuilt from that list. Clear must come before the AddRange, or parcels
                    // would appear twice.
                    PalettisationTransformation.MajColisNonPal(param_Pal.PalettisationUI, listeRestante);

                    CurrentItem.ColisNonPalettises.Clear();
                    CurrentItem.ColisNonPalettises.AddRangeEntityWithoutMove(listeRestante);
                    // Totals and selected-item totals are worked out again because the collection
                    // was replaced outside normal editing.
                    CurrentItem.ColisNonPalettises.InitTotals();
                    CurrentItem.ColisNonPalettises.InitDataTotalSelectedItems();

                    // Controle du nombre de colis restant
                    MiseAJourNbColisRestants(CurrentItem.PalettisationsUI, CurrentItem.UpdatingEntity.ColisNonPalettises);
                    // The counts were recalculated on the first lines only. Each following line of
                    // a parcel copies the remaining count of its first line. First throws if a
                    // parcel has no first line left in the list.
                    foreach (ColisageUIView c in CurrentItem.ColisNonPalettises)
                    {
                        // Lines whose first-line flag is null are skipped.
                        if (c.EstPremiereLigneColisage.HasValue)
                        {
                            if (!c.EstPremiereLigneColisage.Value)
                            {
                                c.SetValueWithoutEdit(ColisageUIView.NbColisRestantsParentProperty, CurrentItem.ColisNonPalettises.First(cp => GuidHelper.IsEqual(cp.ColisageId, c.ColisageId) && cp.EstPremiereLigneColisage.Value == true).NbColisRestants);
                            }
                        }
                    }

                    //Controle des colis non palettisés
                    CalculerNbColisNonPal();

                    // The pallet selection is refreshed last, after the parcel lists and counts
                    // are final.
                    SelectionnerPalettes();
                }
            }
        }

        private List<PalettisationUI> InitialiserListeNavigation()
        {
            List<PalettisationUI> lstNavigation = new List<PalettisationUI>();
            // Browsing covers only the selected pallets when there are any, otherwise every pallet
            // of the shipment.
            if (CurrentItem.PalettisationsUI.SelectedItems.Count > 0)
            {
                foreach (PalettisationUIView pal in CurrentItem.PalettisationsUI.SelectedItems)
                {
                    lstNavigation.Add(pal.UpdatingEntity);
                }
            }
            else
            {
                lstNavigation.AddRange(CurrentItem.UpdatingEntity.PalettisationsUI);
            }
            return lstNavigation;
        }

        /// <summary>
        /// The modes without a case, such as automatic or navigation, return the poursuivre value
        /// passed in unchanged. The only caller passes true, so those modes always go ahead.
        /// </summary>
        private bool ControlerModePalettisation(ExpeditionCst.ModeSaisiePaletEnum param, bool multiSelection, bool poursuivre)
        {
            switch (param)
            {
                case ExpeditionCst.ModeSaisiePaletEnum.manuelCreationPalettisation:
                    // Controle de la présence d'une palette et de l'existence de colis non palettisé
                    poursuivre = VerifierPresencePalette() && VerifierSelectionColisNonPal() && VerifierPaletteMonoTransporteur() ;
                    break;

                case ExpeditionCst.ModeSaisiePaletEnum.manuelModificationPalettisation:
                    // Controle de la modification d'une palette
                    poursuivre = (multiSelection == false || VerifierSelectionPalet());
                    if(poursuivre) poursuivre=ControlerModificationPalet();
                    break;
            }
            return poursuivre;
        }

        private void CreerPaletteAvecParam(PalettisationAutoUI paramPaletAuto, PalettisationUI palettisationCourante,ParamPalet paramPalet)
        {
            // The new pallet number follows the highest end number in use, and a new pallet starts
            // with one number. For example, if the last end is 12, then NrDebut = NrFin = 13.
            palettisationCourante.NrDebut = ExpeditionUIRules.RenvoyerDernierNrFinPalet(CurrentItem) + 1;
            palettisationCourante.NrFin = palettisationCourante.NrDebut;
            if (paramPaletAuto == null)
            {
                //Renvoi de la première ligne de palette configuré dans le profil de l'utilisateur.
                Palette lignePalette = RenvoyerPremiereLignePalet();
                // If the profile has no pallet line configured, the pallet id, capacity and tare
                // are left unset for the dialog.
                if (lignePalette != null)
                {
                    paramPalet.PaletteId = lignePalette.Id;
                    paramPalet.CapaciteTheorique = lignePalette.QtColis;
                    paramPalet.Tare = lignePalette.Tare;
                }
            }
            else
            {
                paramPalet.PaletteId = paramPaletAuto.PaletteId;
                paramPalet.CapaciteTheorique = paramPaletAuto.NbColis;
                paramPalet.Tare = paramPaletAuto.Tare;
            }            
        }


        /// <summary>
        /// Commande affectée au bouton de lancement de la Palettisation Automatique
        /// </summary>
        [Lanlavik.Data.DependOn("CurrentItem.ColisNonPalettises.IsEmpty")]
        public ViewCommand PalettisationAutoCommand
        {
            get { return GetValue<ViewCommand>(PalettisationAutoCommandProperty); }
        }

        /// <summary>
        /// Méthode de génération d'une palettisation automatique en fonction des colis restants non palettisés
        /// </summary>
        private static void PalettisationAutoCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            e.EntityView.PalettisationAutomatique();
        }


        /// <summary>
        /// Test d'éligibilité de l'exécution de la commande
        /// </summary>
        private static void PalettisationAutoCommand_CanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<SaisieExpeditionModule> e)
        {
            // This check matches the DependOn on ColisNonPalettises.IsEmpty, so the button state
            // is refreshed when the list is emptied or filled.
            e.CanExecute = e.EntityView.CurrentItem !=null && e.EntityView.CurrentItem.ColisNonPalettises.Count > 0;
        }
        #endregion

        #region VoirDetailNrSSCCCommand
        /// <summary>
        /// Commande permettant de voir le détail des SSCC d'un colis ou d'une palette
        /// </summary>
        public ViewCommand VoirDetailNrSSCCCommand
        {
            get { return GetValue<ViewCommand>(VoirDetailNrSSCCCommandProperty); }
        }

        /// <summary>
        /// Commande qui permet de voir le détail des SSCC associé à un identifiant de colis ou de palette
        /// </summary>
        /// <param name="sender">Données en provenance de la zone de saisie</param>
        /// <param name="e">Descripteur de l'argument d'exection de la commande</param>
        private static void VoirDetailNrSSCCCommandProperty_Executed(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // The command parameter selects the source, either parcel or pallet, and the match
            // ignores case. Any other value, or null, does nothing.
            string typeCommande = (string)(Object)e.Parameter;
            if (typeCommande != null)
            {
                if (typeCommande.Equals("Colis", StringComparison.OrdinalIgnoreCase))
                {

                    //Chargement du paramétrage complémentaire EDI au niveau de la société documentaire
                   
                    ParamAfficherListeSSCC ParametreChargement = new ParamAfficherListeSSCC();
                    // charge la liste d'identité de colis
                    ParametreChargement.ColisIdentites.AddRange(e.EntityView.CurrentItem.ColisageUI.CurrentItem.UpdatingEntity.ColisIdentites);
                    BusinessResult resultat;
                    // The EDI settings come from the company of the current parcel's document. A
                    // failed business result is checked before the null test.
                    ParametreChargement.ParametresEdi = e.EntityView.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(e.EntityView.CurrentItem.ColisageUI.CurrentItem.DocumentCourant.SocieteId, out resultat);
                    e.EntityView.CheckBusinessResult(resultat);
                    
                    // With no EDI settings for the company, the application exit message is shown.
                    // The dialog call after it is still reached in this code.
                    if (ParametreChargement.ParametresEdi == null)
                       Lanlavik.GC.Common.ExceptionHelper.AfficherMessageSortieAppli();

                    // Affichage de la liste des SSCC
                    UIFormProxy<SaisieNrSSCCFormProxy>.Instance.ShowDialog(ParametreChargement );
                    
                }
                else if (typeCommande.Equals("Palette", StringComparison.OrdinalIgnoreCase))
                {

                    BusinessResult resultat;
                    //Chargement du paramétrage complémentaire EDI au niveau de la société documentaire
                    ParamAfficherListeSSCC ParametreChargement = new ParamAfficherListeSSCC();
                    // charge la liste d'identité de Palettes
                    ParametreChargement.PalettesIdentites.AddRange(e.EntityView.CurrentItem.PalettisationsUI.CurrentItem.UpdatingEntity.PalettesIdentites);
 
                    // For a pallet, the company is taken from its first detail line. First throws
                    // if the pallet has no details.
                    ParametreChargement.ParametresEdi
                        = e.EntityView.InstanceFor<ParamEDISocieteUIService>().DonnerElementParSocieteId(
                            e.EntityView.CurrentItem.PalettisationsUI.CurrentItem.Details.First().DocumentCourant.SocieteId, out resultat);
                    e.EntityView.CheckBusinessResult(resultat);
                    
                    
                    if (ParametreChargement.ParametresEdi == null)
                       Lanlavik.GC.Common.ExceptionHelper.AfficherMessageSortieAppli();

                    // Affichage de la liste des SSCC
                    UIFormProxy<SaisieNrSSCCFormProxy>.Instance.ShowDialog(ParametreChargement);
                }

            }


        }
        #endregion

        #region RepartitionFraisPortCommand
        /// <summary>
        /// On ouvre l'écran de l'assistant optimisation frais de port sur le document selectionné
        /// </summary>
        private static void RepartitionFraisPortCommandProperty_Executed(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            //on ouvre l'écran de l'assistant optimisation frais de port
            e.EntityView.OuvrirAssistantRepartitionFraisPort();
        }

        public ViewCommand RepartitionFraisPortCommand
        {
            get { return GetValue<ViewCommand>(RepartitionFraisPortCommandProperty); }
        }

        /// <summary>
        /// Méthode inverse à la création expédition permettant à partir d'une expédition de charger les documents actuellement
        /// lié à cette expédition pour proposer à l'utilisateur pour les documents sélectionné d'optimiser les frais de port
        /// </summary>
        public void OuvrirAssistantRepartitionFraisPort()
        {
            BusinessResult resultat;
            BusinessResult violDocEnreg = new BusinessResult();
            BusinessResult violTitreMouvementCloture = new BusinessResult();
            // These strings collect one line per blocking document, as "\r\n-Type Number". An
            // empty string means no document blocks.
            string DocumentComptalilise = "";
            string DocumentTitreMouvementCloture = "";

            //Charger les documents de l'expédition courant
            DocumentChargementEnum docToolLoad =
                DocumentChargementEnum.Tiers
                | DocumentChargementEnum.DocumentInformation
                | DocumentChargementEnum.DocumentStockComptaMat;
            // on charge sans les détails
            DocumentDetailChargementEnum docDetailLoad = DocumentDetailChargementEnum.Aucun;

            // Check s'il a modif non sauvegardée en cours sur le document didon liste
            if (CurrentItem.IsRecordable)
                Manager.SaveExecutedDefault(this);


            //Récup la liste des documents Id sélectionnés pour l'expédition courant
            List<Guid> ListeDocIdSelectionnes = new List<Guid>();
            foreach (SelectionDocumentIdView sdiv in CurrentItem.Documents)
            {
                if (sdiv.IsSelected)
                {
                    ListeDocIdSelectionnes.Add(sdiv.DocumentId);
                }
            }


            //Charger les documents
            List<DocumentBase> ListeDoc = InstanceFor<DocumentDataProvider>().DocumentUIService.ChargerListeDocuments(ListeDocIdSelectionnes,
                docToolLoad, docDetailLoad, out resultat);
            // If loading fails, or returns null, the method ends with no message.
            if (resultat.IsSuccess && ListeDoc != null)
            {
                Guid tiersLivreIdReference = Guid.Empty;
                DocumentCst.TypeFacturationEnum typeFacturation = DocumentCst.TypeFacturationEnum.Aucun;
                //Controle que tous les documents appartiennent au même tiers livré
                foreach (DocumentBase docOrigin in ListeDoc)
                {
                    // Documents without a delivered-to party are skipped, so they neither set nor
                    // break the reference.
                    if (resultat.IsSuccess && docOrigin.DocumentTiers != null)
                    {
                        if (docOrigin.DocumentTiers.TiersLivreId.HasValue)
                        {
                            // The first delivered-to party found becomes the reference; any later
                            // different one stops the loop with an error.
                            if (GuidHelper.IsNullOrEmpty(tiersLivreIdReference))
                            {
                                tiersLivreIdReference = docOrigin.DocumentTiers.TiersLivreId.Value;
                            }
                            else if (!GuidHelper.IsEqual(tiersLivreIdReference, docOrigin.DocumentTiers.TiersLivreId.Value))
                            {
                                resultat.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.ModeFacturationTiersDifferent,
                                                    BusinessErrorResGestionCom.OptimisationFraisPort.ModeFacturationTiersDifferent);
                                break;
                            }
                        }
                    }
                    if (resultat.IsSuccess && docOrigin.DocumentInformation != null)
                    {
                        // Aucun means no billing type has been set yet. Documents with that type
                        // do not fix the reference, so a mix of Aucun and one other type passes.
                        if (typeFacturation == DocumentCst.TypeFacturationEnum.Aucun)
                        {
                            typeFacturation = docOrigin.DocumentInformation.TypeFacturation;
                        }
                        else if (typeFacturation != docOrigin.DocumentInformation.TypeFacturation)
                        {
                            resultat.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.ModeFacturationTiersDifferent,
                                                    BusinessErrorResGestionCom.OptimisationFraisPort.ModeFacturationTiersDifferent);
                            break;
                        }
                    }
                    // Accounted documents and documents with a closed movement title are only
                    // gathered here. They block the assistant later, but do not stop the loop.
                    if (resultat.IsSuccess && docOrigin.DocumentInformation != null && docOrigin.DocumentInformation.EstComptabilise == true)
                    {
                        DocumentComptalilise += "\r\n-" + docOrigin.TypeDocument.ToString() + " " + docOrigin.NrDocument;
                    }
                    if (resultat.IsSuccess && docOrigin.DocumentStockComptaMat != null && docOrigin.DocumentStockComptaMat.EstTitreMvtCloture == true)
                    {
                        DocumentTitreMouvementCloture += "\r\n-" + docOrigin.TypeDocument.ToString() + " " + docOrigin.NrDocument;
                    }
                }
                if (!StringHelper.IsNullOrEmpty(DocumentComptalilise))
                {
                    // The list of accounted documents is passed as a message argument, so the
                    // error names them.
                    violDocEnreg.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.DocumentsEnErreur, BusinessErrorResGestionCom.OptimisationFraisPort.PresenceDocumentComptablilise, DocumentComptalilise);
                }
                if (!StringHelper.IsNullOrEmpty(DocumentTitreMouvementCloture))
                {
                    violTitreMouvementCloture.AddError(BusinessErrorKindsGestionCom.OptimisationFraisPort.DocumentsEnErreur, BusinessErrorResGestionCom.OptimisationFraisPort.PresenceTitreMouvementCloture, DocumentTitreMouvementCloture);
                }
                // The final-document check and the rule check run only after the party and billing
                // checks pass. Merging the first result stops the rule check when the lookup
                // fails.
                if (resultat.IsSuccess)
                {
                    //Controle des documents si definitif ou brouillon
                    BusinessResult<List<Guid>> ListeDocDefinitif = DocumentInteropServiceProxy.Instance.DonnerDocumentsDefinitifs(ListeDocIdSelectionnes);
                    resultat.Merge(ListeDocDefinitif);
                    if (resultat.IsSuccess)
                    {
                        //Controle pour la sélection que au moins un document est un document de stock livraison sinon un code erreur est renvoyé
                        resultat.Merge(ExpeditionRules.ValiderAutoriseRepartitionFraisPort(ListeDoc, ListeDocDefinitif.Value));
                    }
                }
                //si aucune erreur
                if (resultat.IsSuccess && violDocEnreg.IsSuccess && violTitreMouvementCloture.IsSuccess)
                {
                    //on ouvre l'écran de l'assistant optimisation frais de port
                    ParamOptimisationFraisPortExpedition param = new ParamOptimisationFraisPortExpedition();
                    // Only the selected document ids are passed, not the loaded documents; the
                    // assistant loads them again itself.
                    param.ListeDocumentEntrantId = new List<Guid>();
                    param.ListeDocumentEntrantId.AddRange(ListeDocIdSelectionnes);

                    UIFormProxy<SaisieAssistantRepartitionFraisPortFormProxy>.Instance.ShowDialog(param, Lanlavik.Windows.Host.DialogHostButton.Valider);
                }
                else
                {
                    if (!resultat.IsSuccess)
                    {
                        ThrowBusinessResult(resultat);
                    }
                    else if (!violDocEnreg.IsSuccess)
                    {
                        ThrowBusinessResult(violDocEnreg);
                    }
                    else
                    {
                        ThrowBusinessResult(violTitreMouvementCloture);
                    }
                }
            }
        }
        #endregion

        #region RepartitionRemiseQuantitativeCommand
        /// <summary>
        /// On ouvre l'écran de l'assistant de repartition des remises quantitative de tarif en ligne sur l'expedition selectionnée
        /// </summary>
        private static void RepartitionRemiseQuantitativeCommandProperty_Executed(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            //on ouvre l'écran de l'assistant de repartition des remises quantitative
            e.EntityView.OuvrirAssistantRemiseQuantitative();
        }

        public ViewCommand RepartitionRemiseQuantitativeCommand
        {
            get { return GetValue<ViewCommand>(RepartitionRemiseQuantitativeCommandProperty); }
        }

        #endregion
    }
}
