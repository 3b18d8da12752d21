/*
 * Drives the entry screen for a movement document (TitreMouvement): it loads, saves, deletes and
 * navigates entries through the base module's Manager events, builds a new entry from a commercial
 * document picked in a list, and prints or exports the current entry. The constructor wires the
 * Manager and view handlers, and each save goes through Manager_SaveExecuted, which calls the
 * service and reloads the stored entity. Export depends on ParamGamma, loaded once and cached: a
 * signed XML sent to Concerto, a DTI XML file written to a chosen folder, or, for the Spanish
 * application, a text file produced by printing. FormDAA, FormDSA and the list of written DTI
 * files are state shared by these paths.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;

    using global::Tools.IP.GC;
    using global::Tools.IW.GC;

    using Lanlavik.CFGIP.General.Entities;
    using Lanlavik.CFGIP.General.Parametres.Tiers;
    using Lanlavik.Client;
    using Lanlavik.Data;
    using Lanlavik.Data.DataProvider;
    using Lanlavik.Data.Search;
    using Lanlavik.GC.Client;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Droits;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Rules;
    using Lanlavik.GC.Entities;
    using Lanlavik.GC.Gamma;
    using Lanlavik.GC.Gamma.CBA;
    using Lanlavik.GC.Gamma.Commun;
    using Lanlavik.GC.Gamma.ConcertoCngK;
    using Lanlavik.GC.Gamma.ConcertoCngVin;
    using Lanlavik.GC.Gamma.ConcertoCOPY;
    using Lanlavik.GC.Gamma.MAI872;
    using Lanlavik.GC.Gamma.Mareva;
    using Lanlavik.GC.Gamma.MFR815;
    using Lanlavik.GC.Gamma.MFR815DSA;
    using Lanlavik.GC.Gamma.MFR1004;
    using Lanlavik.GC.Gamma.MFR1004DSA;
    using Lanlavik.GC.Gamma.ValidationDonnees;
    using Lanlavik.GC.Gamma.XmlMessages;
    using Lanlavik.GC.GestionCom.Client;
    using Lanlavik.GC.GestionCom.Concerto;
    using Lanlavik.GC.GestionCom.Concerto.Metier;
    using Lanlavik.GC.GestionCom.Documents.Balance.VAT;
    using Lanlavik.GC.GestionCom.Documents.SaisieTitreMouvement;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Lookups;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Rules;
    using Lanlavik.GC.GestionCom.Stock;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.UIContracts;
    using Lanlavik.GC.UIEntities;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Prototype.CFGIP.Location;
    using Lanlavik.Windows.Rights;

    using Telerik.Windows.Controls;

    using Common = Lanlavik.GC.Common;
    using Transporteur = Lanlavik.GC.GestionCom.Tiers.Transporteur;

    /// <summary>
    /// Implémentation du module SaisieTitreMouvementModule.
    /// </summary>
    public class SaisieTitreMouvementModule : UIItemModuleGC<TitreMouvement, TitreMouvementView, TitreMouvementListe, TitreMouvementNavigationModule>, ISaisieTitreMouvementModule
    {
        #region Propriétés & champs
        #region Propriété Droits spécifique au UIModuleItem

        /// <summary>
        /// Valeur de la clef de la fonctionnalité associée à la consultation du type de mouvement
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // Returns one fixed constant from IdentifiantsFonctionnalites.Expedition, overriding
            // the base module's key; the creation, modification and deletion keys below follow the
            // same pattern, each returning its own fixed movement-document function key.
            get
            {
                return IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementConsultation;
            }
        }

        /// <summary>
        /// Valeur de la clef de la fonctionnalité associée à la création du type de mouvement
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementCreation;
            }
        }

        /// <summary>
        /// Valeur de la clef de la fonctionnalité associée à la modification du type de mouvement
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementModification;
            }
        }

        /// <summary>
        /// Valeur de la clef de la fonctionnalité associée à la suppression du type de mouvement
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementSuppression;
            }
        }
        #endregion

        /// <summary>
        /// Identifie si l'écran de saisie a été ouvert en modal
        /// </summary>
        public bool OuvertEnModale { get; set; }

        /// <summary>
        /// Type de droit associé à la fenêtre ouverte en modal.
        /// </summary>
        [DependOn("OuvertEnModale")]
        public RightType OuvertEnModaleRightType
        {
            // The negation of OuvertEnModale is handed to VisibilityToRightType, so the value
            // passed is true when the screen is not modal and false when it is; the DependOn
            // attribute makes bound controls re-read it whenever OuvertEnModale changes.
            get
            {
                return (!this.OuvertEnModale).VisibilityToRightType();
            }
        }

        /// <summary>
        /// Type de droit associé à l'accès en modif sur l'entête du titre de mouvement
        /// </summary>
        [DependOn("CurrentItem.Details.Count")]
        [DependOn("OuvertEnModale")]
        public RightType EnTeteAccessibleRightType
        {
            // Three cases are tested in order: with no current item it returns
            // false.ReadOnlyToRightType(); a modal opening returns false.VisibilityToRightType()
            // whatever the lines hold; otherwise the result comes from whether at least one detail
            // line exists. For example, 0 lines pass false and 2 lines pass true to
            // ReadOnlyToRightType. The DependOn on CurrentItem.Details.Count re-evaluates it as
            // lines are added or removed.
            get
            {
                if (this.CurrentItem == null)
                {
                    return false.ReadOnlyToRightType();
                }

                if (this.OuvertEnModale)
                {
                    return false.VisibilityToRightType();
                }

                return (this.CurrentItem.Details.Count > 0).ReadOnlyToRightType();
            }
        }

        /// <summary>
        /// Informations contenues dans la propriété formDAA du fichier paramgamma
        /// </summary>
        private string _formDAA;

        /// <summary>
        /// Permet d'obtenir/modifier la valeur contenu dans la propriété formDAA du fichier paramgamma
        /// </summary>
        public string FormDAA
        {
            // Returns _formDAA, which ChargerTitreMouvementSuivantId and RenseignerTitreMouvement
            // fill from ParamEntrFisc.FormDAA of the fiscal warehouse; ImprimerVers refuses to
            // print a DAA entry while this value is null or empty and shows a warning instead.
            get
            {
                return _formDAA;
            }

            set
            {
                _formDAA = value;
            }
        }

        /// <summary>
        /// Permet d'obtenir/modifier la valeur contenu dans la propriété formDSA du fichier paramgamma
        /// </summary>
        private string _formDSA;

        /// <summary>
        /// Counterpart of FormDAA for the DSA form: filled from ParamEntrFisc.FormDSA by the same
        /// two loading paths, and checked by ImprimerVers, which refuses to print a DSA entry while
        /// it is null or empty.
        /// </summary>
        public string FormDSA
        {
            get
            {
                return _formDSA;
            }

            set
            {
                _formDSA = value;
            }
        }

        /// <summary>
        /// Indique si la sauvegarde doit uniquement mettre à jour les informations de destination
        /// </summary>
        private bool _contexteMajGammaChgtDestination;

        /// <summary>
        /// Permet d'obtenir/modifier la valeur d'une variable spécifiant si l'écran a été ouvert depuis l'écran d'expédition
        /// </summary>
        public bool EstOuvertDepuisExpedition
        {
            // The value lives in the view property EstOuvertDepuisExpeditionProperty rather than
            // in a field; BoutonImprimerRightType, BoutonsImprimerDepuisExpeditionVisibilite,
            // BoutonsNavigateur and VisibiliteDepuisExpedition all declare DependOn on it and
            // change together when it is set.
            get
            {
                return this.GetValue(EstOuvertDepuisExpeditionProperty);
            }

            set
            {
                SetValue(EstOuvertDepuisExpeditionProperty, value);
            }
        }

        [DependOn("EstOuvertDepuisExpedition")]
        [DependOn("CurrentItem.DocumentCharge")]
        public RightType BoutonImprimerRightType
        {
            // Gives the print buttons their right: None when the screen was not opened from the
            // dispatch screen, Write when it was and the current item has its source document
            // loaded (DocumentCharge), and Read when it was but there is no current item or no
            // loaded document.
            get
            {
                if (this.EstOuvertDepuisExpedition)
                {
                    if (this.CurrentItem != null)
                    {
                        if (this.CurrentItem.DocumentCharge)
                        {
                            return RightType.Write;
                        }
                    }

                    return RightType.Read;
                }

                return RightType.None;
            }
        }

        /// <summary>
        /// Permet d'obtenir la visibilité des boutons d'impression qui sont présent dans l'entête du titre de mouvement.
        /// </summary>
        [DependOn("EstOuvertDepuisExpedition")]
        public Visibility BoutonsImprimerDepuisExpeditionVisibilite
        {
            get
            {
                // Visible only for an opening from the dispatch screen; Collapsed otherwise, so
                // the header print buttons take no layout space in the normal entry screen.
                if (this.EstOuvertDepuisExpedition)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Permet d'obtenir les boutons du naviguateur à affiché.
        /// </summary>
        [DependOn("EstOuvertDepuisExpedition")]
        public NavigatorButtons BoutonsNavigateur
        {
            get
            {
                // From the dispatch screen the navigator is reduced to moving between entries and
                // closing; in every other case all navigator buttons are offered.
                if (this.EstOuvertDepuisExpedition)
                {
                    return NavigatorButtons.Previous | NavigatorButtons.Next | NavigatorButtons.Close;
                }

                return NavigatorButtons.All;
            }
        }

        /// <summary>
        /// Permet d'obtenir la visibilité spécifique de composant de l'IHM lorsqu'on est en visu depuis l'expédition.
        /// </summary>
        [DependOn("EstOuvertDepuisExpedition")]
        public Visibility VisibiliteDepuisExpedition
        {
            get
            {
                // Uses Hidden rather than Collapsed, so the affected controls disappear from the
                // dispatch view but still reserve their layout space and the rest of the form does
                // not shift.
                if (this.EstOuvertDepuisExpedition)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Liste des fichiers DTI générés
        /// </summary>
        private List<string> _listeFichierDTIGeneres;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Constructeur de la classe SaisieTitreMouvementModule.
        /// </summary>
        public SaisieTitreMouvementModule()
        {
            // The list of written DTI files must exist before any export adds to it or
            // SupprimerFichiersDTIGeneres walks it. The four Manager handlers connect save,
            // delete, selection marking and navigation loading to this module; the Initialized
            // handler is attached to the shared TitreMouvementView.TitreMouvementViewInstance.
            // Manager.Add() is called last, once every handler is attached, so anything it raises
            // is already handled here.
            _listeFichierDTIGeneres = new List<string>();
            Manager.SaveExecuted += this.Manager_SaveExecuted;
            Manager.DeleteCurrentItem += this.Manager_DeleteCurrentItem;
            Manager.OnNeedSelection += this.Manager_OnNeedSelection;
            Manager.OnNavigationChanged += this.Manager_OnNavigationChanged;

            TitreMouvementView.TitreMouvementViewInstance.Initialized += this.TitreMouvementViewInstance_Initialized;
            Manager.Add();
        }
        #endregion

        #region Méthodes : Evénements sur module de navigation
        /// <summary>
        /// Pendant la navigation depuis le resultatgrid, method appele lorsqu'on doit charger l'element dont on a passe l'id en parametre.
        /// Met a jour le CurrentItem et le CurrentEntity en consequence.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NavigationListeEventArgs{TitreMouvementListe,EntityViewBase{TitreMouvementListe}}"/> instance containing the event data.</param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<TitreMouvementListe, EntityViewBase<TitreMouvementListe>> e)
        {
            // The navigation grid only carries the entry's Id; the full entity is loaded through
            // ChargerTitreMouvementSuivantId with the non-modal flag, and e.Sucess tells the
            // navigator whether it may move. On success the DTI removal-of-ownership flag is
            // cleared, so it never carries over from the previously shown entry.
            e.Sucess = ChargerTitreMouvementSuivantId(e.Entity.Id, false);
            if (e.Sucess)
            {
                this.CurrentItem.EstEnlevementProprieteDTI = false;
            }
        }

        /// <summary>
        /// Rend identifiable le TitreMouvementListe sélectionné au sein de la liste de résultat de navigation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="NavigationListeSelectionEventArgs{TitreMouvementListe,EntityViewBase{TitreMouvementListe}}"/> instance containing the event data.</param>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<TitreMouvementListe, EntityViewBase<TitreMouvementListe>> e)
        {
            // Marks the one navigation row whose Id equals the current item's Id; other rows are
            // left as they are, since Selection is only ever set to true here.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }
        #endregion

        #region Méthodes : Evénements sur module de saisie
        /// <summary>
        /// Méthode d'écoute de l'événement DeleteCurrentItem
        /// </summary>
        /// <param name="sender">L'objet ayant provoqué l'événement.</param>
        /// <param name="e">Arguments associés à l'événement.</param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // Deletion is refused while the clearance entry screen (SaisieApurementsEstOuverte) is
            // open: a message is shown and e.Success is set to false so the Manager keeps the
            // entry.
            if (!InfosAppliUIContext.DefaultContext.SaisieApurementsEstOuverte)
            {
                // The Id is read from CurrentEntity before the service call; the row is removed
                // from navigation only when the service result succeeds, otherwise e.Success is
                // false and the business result is raised to the user.
                Guid idSupprime = this.CurrentEntity.Id;
                BusinessResult result;
                ServiceProviderHelper<ITitreMouvementService>.Instance.SupprimerTitreMvtSiSuppressionPossible(idSupprime, true, out result);
                if (result.IsSuccess)
                {
                    Manager.SupprimerElementCourant();
                }
                else
                {
                    e.Success = false;
                    this.ThrowBusinessResult(result);
                }
            }
            else
            {
                e.Success = false;
                DialogBox.ShowMessage("GestionCom.Documents.SaisieApurementForm.SaisieApurementOuverte", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Méthode d'écoute de l'événement SaveExecuted
        /// Récupère le titre de mouvement et les ordres de paiement suivants et met à jour les listes et les valeurs affichées sur le Form
        /// </summary>
        /// <param name="sender">L'objet ayant provoqué l'événement</param>
        /// <param name="e">Arguments associés à l'événement</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs only after the Manager's own save step succeeded. An entry with no detail line
            // is refused with e.Success = false and no message here. Otherwise the source document
            // linked to the entry is fetched; a new entry, or a modified one whose document still
            // exists, is saved through the service and then reloaded into the screen, while a
            // modified entry whose document is gone gets a warning and is not saved.
            if (e.Success)
            {
                BusinessResult result;

                TitreMouvement titreMouvementAffecter;

                Guid titreMvtId = this.CurrentItem.Id;

                if (this.CurrentEntity.Details.Count > 0)
                {
                    // A null document here means the source document no longer exists; that case
                    // decides between saving and the ImpossibleDocSupprime warning further down.
                    Document documentModifie = ServiceProviderHelper<ITitreMouvementService>.Instance.DonnerDocumentSuivantTitreMvt(this.CurrentEntity.Id, out result);

                    // New entries are saved even when no document comes back; a modified entry
                    // needs its source document to still exist.
                    if (this.CurrentItem.IsAdded || (this.CurrentItem.IsModified && documentModifie != null))
                    {
                        bool afficherMsgConfirmation = false;

                        // The contract warning is only considered for a harvester-declarant DAA
                        // without a purchase number, as decided by TitreMouvementRules from the
                        // warehouse status, the DAA flag, the destination country and NumAchat.
                        // The movement lines behind the entry's details are then loaded and
                        // TitreMouvementRules decides from them whether the warning is needed; if
                        // that load fails, no warning is shown.
                        if (TitreMouvementRules.EstRecoltantAvecDAASansContrat(this.CurrentItem.EntrepotFiscalUtilise.StatutDeclarant, this.CurrentItem.EstDAA, this.CurrentItem.DestAdresse.Pays, this.CurrentItem.NumAchat))
                        {
                            // Récupère la liste des MvtComptaMatDetail uniques par récolte
                            BusinessResult<List<MvtComptaMatDetail>> resultMvtRecolte = ServiceProviderHelper<IMvtComptaMatService>.Instance.ChargerMvtComptaMatDetail(this.CurrentItem.Details.Select(x => x.MvtComptaMatDetailId).ToList());
                            if (this.CheckBusinessResult(resultMvtRecolte))
                            {
                                afficherMsgConfirmation = TitreMouvementRules.DoitAfficherMsgAvertissementContratAchat(resultMvtRecolte.Value);
                            }
                        }

                        // Short-circuit: the Yes/No warning is shown only when
                        // afficherMsgConfirmation is true. Answering No skips the save entirely
                        // and sets e.Success to false.
                        if (!afficherMsgConfirmation || (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.ConfirmationDAAFranceSansContrat"), MessageBoxButton.YesNo) == MessageBoxResult.Yes))
                        {
                            // When the destination-only flag is set, only the destination
                            // information is written through ModifierInfosDestination. The flag is
                            // cleared in the finally block, so it applies to a single save even if
                            // the service call throws.
                            if (_contexteMajGammaChgtDestination)
                            {
                                try
                                {
                                    ServiceProviderHelper<ITitreMouvementService>.Instance.ModifierInfosDestination(this.CurrentEntity, out result);
                                }
                                finally
                                {
                                    _contexteMajGammaChgtDestination = false;
                                }
                            }
                            else if (!StringHelper.IsNullOrEmpty(this.CurrentItem.NrCompteur) && String.Equals(this.CurrentItem.NrCompteur, this.CurrentItem.NrTitreMvt, StringComparison.OrdinalIgnoreCase))
                            {
                                // Chosen when NrCompteur is non-empty and equals NrTitreMvt
                                // ignoring case, e.g. "a12" and "A12"; only then is true passed as
                                // the third argument of SauverTitreMouvement, every other entry is
                                // saved with false. Both calls return the stored entry's Id
                                // through titreMvtId.
                                ServiceProviderHelper<ITitreMouvementService>.Instance.SauverTitreMouvement(this.CurrentEntity, out titreMvtId, true, out result);
                            }
                            else
                            {
                                ServiceProviderHelper<ITitreMouvementService>.Instance.SauverTitreMouvement(this.CurrentEntity, out titreMvtId, false, out result);
                            }

                            if (result.IsSuccess)
                            {
                                // The removal-of-ownership flag is captured before the reload,
                                // because replacing CurrentEntity below puts a new entity behind
                                // CurrentItem; it is set back only when it was true.
                                bool enleveProp = this.CurrentItem.EstEnlevementProprieteDTI;
                                titreMouvementAffecter = ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerTitreMouvementSuivantId(titreMvtId, out result);
                                if (result.IsSuccess && titreMouvementAffecter != null)
                                {
                                    // IsAdded and IsModified are read while CurrentItem still
                                    // wraps the edited entity, so the navigation list is updated
                                    // before CurrentEntity is replaced further down; a new entry
                                    // adds a row and a modified one refreshes its row with Id,
                                    // date, type and number.
                                    if (this.CurrentItem.IsAdded)
                                    {
                                        this.Manager.AjouterElement(TitreMouvementVersListeNavigation(titreMouvementAffecter));
                                    }
                                    else if (this.CurrentItem.IsModified)
                                    {
                                        this.Manager.ModifierElement(TitreMouvementVersListeNavigation(titreMouvementAffecter));
                                    }

                                    // Same origin-indication pass as in
                                    // ChargerTitreMouvementSuivantId: each reloaded line that
                                    // EstGenerableVPD accepts gets its text generated in the
                                    // current UI culture before the entity is shown.
                                    foreach (TitreMouvementDetail unTitreMouvementDetail in titreMouvementAffecter.Details)
                                    {
                                        VinAlc unVinAlc;
                                        if (EstGenerableVPD(unTitreMouvementDetail, out unVinAlc))
                                        {
                                            TitreMouvementRules.GenererVPDIndicationOrigine(unTitreMouvementDetail, unVinAlc, CultureInfo.CurrentUICulture);
                                        }
                                    }

                                    // From here on CurrentItem reflects the stored data;
                                    // DocumentCharge is set so the print buttons become writable
                                    // when the screen was opened from dispatch.
                                    this.CurrentEntity = titreMouvementAffecter;

                                    this.CurrentItem.DocumentCharge = true;

                                    if (enleveProp)
                                    {
                                        this.CurrentItem.EstEnlevementProprieteDTI = true;
                                    }

                                    // Builds the two arguments of the duration resource: the
                                    // duration as text in the UI culture and the data value of its
                                    // unit type. The formatted text is trimmed before display and
                                    // the unit type is copied back onto the item.
                                    string[] tab = { System.Convert.ToString(titreMouvementAffecter.DureeTransp, CultureInfo.CurrentUICulture), EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(titreMouvementAffecter.DureeTranspType) };
                                    this.CurrentItem.DureeTotaleTransp = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Duree", tab).Trim();

                                    this.CurrentItem.DureeTranspType = titreMouvementAffecter.DureeTranspType;

                                    // Invalidates the cached domain parameters held by
                                    // ParamDomaineUIService, so the next read goes back to the
                                    // service after this save.
                                    this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).ParamDomaineUIService.InvaliderElement();
                                }
                            }

                            // result holds the outcome of the last service call: a failed save, or
                            // a failed reload after a good save, both end with e.Success = false
                            // and the business result raised.
                            if (result.IsSuccess)
                            {
                                e.Success = true;
                            }
                            else
                            {
                                e.Success = false;
                                this.ThrowBusinessResult(result);
                            }
                        }
                        else
                        {
                            e.Success = false;
                        }
                    }
                    else if (this.CurrentItem.IsAdded || this.CurrentItem.IsModified)
                    {
                        // A modified entry whose source document has disappeared cannot be saved:
                        // the warning names the document number and the save is reported as
                        // failed.
                        string[] tabDoc = { this.CurrentItem.NrDocument };
                        DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.ImpossibleDocSupprime", tabDoc));
                        e.Success = false;
                    }
                }
                else
                {
                    // An entry without any detail line is never sent to the service; the save is
                    // marked failed.
                    e.Success = false;
                }
            }
        }
        #endregion

        #region Méthodes : Evénements sur vue
        /// <summary>
        /// Methode pour initilaiser le type de titre mouvement en fonction du type des littres speciauzx.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EntityInstancePropertyInitializedEventArgs{TitreMouvement, TitreMouvementView}"/> instance containing the event data.</param>
        private void TitreMouvementViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TitreMouvement, TitreMouvementView> e)
        {
            // Reacts to the view's initialization by flagging distillation or relocation from
            // TypeTitreMvtSpecifique. Both flags are only ever set to true here, never reset; any
            // other type leaves them untouched.
            TitreMouvementView eView = e.EntityView;
            switch (eView.TypeTitreMvtSpecifique)
            {
                case ParametreCst.TypeTitreMvtSpecifiqueEnum.DISTILLATION:
                    CurrentItem.DAADisti = true;
                    break;
                case ParametreCst.TypeTitreMvtSpecifiqueEnum.RELOGEMENT:
                    CurrentItem.DAARelog = true;
                    break;
            }
        }

        /// <summary>
        /// Recharger l'item dont l'id est passé en parametre.
        /// On met à jour les 3 étapes du titre de mouvement (CurrentEntity, CurrentItem, CurrentContext).
        /// </summary>
        /// <param name="titreMouvementId">Clé primaire du titre de mouvement.</param>
        /// <param name="ouvertEnModale">Identifie si l'écran a été ouvert en modal.</param>
        /// <returns>True si l'opération a pu être exécutée.</returns>
        public bool ChargerTitreMouvementSuivantId(Guid titreMouvementId, bool ouvertEnModale)
        {
            // All service results are merged into one BusinessResult. The method returns false,
            // after raising the result, when the load fails or yields no entity, and true once the
            // entity is in place. A failing ParamEntrFisc load is merged into the same result
            // before it is raised, and in that case FormDAA and FormDSA keep their previous
            // values.
            BusinessResult result = new BusinessResult();

            BusinessResult getResult;
            TitreMouvement titreMouvementAffecter = ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerTitreMouvementSuivantId(titreMouvementId, out getResult);
            result.Merge(getResult);

            if (result.IsSuccess && titreMouvementAffecter != null)
            {
                foreach (TitreMouvementDetail unTitreMouvementDetail in titreMouvementAffecter.Details)
                {
                    VinAlc unVinAlc;
                    if (EstGenerableVPD(unTitreMouvementDetail, out unVinAlc))
                    {
                        TitreMouvementRules.GenererVPDIndicationOrigine(unTitreMouvementDetail, unVinAlc, CultureInfo.CurrentUICulture);
                    }
                }

                // Setting CurrentEntity rebuilds CurrentItem, so every CurrentItem assignment
                // below targets the freshly loaded entry; DocumentCharge marks that its source
                // document is loaded.
                this.CurrentEntity = titreMouvementAffecter;

                this.CurrentItem.DocumentCharge = true;

                // OuvertEnModale drives OuvertEnModaleRightType and EnTeteAccessibleRightType,
                // which re-evaluate through their DependOn attributes.
                OuvertEnModale = ouvertEnModale;

                // Recuperation des données specifique recuperer de paramentrée Gamma pour envoie de doucment via edi.
                string[] tab = { System.Convert.ToString(titreMouvementAffecter.DureeTransp, CultureInfo.CurrentUICulture), EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(titreMouvementAffecter.DureeTranspType) };
                this.CurrentItem.DureeTotaleTransp = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Duree", tab).Trim();

                BusinessResult paramResult;
                // The fiscal warehouse parameters give the DAA and DSA form names used when
                // printing; they are copied only when the load succeeded and returned a value.
                ParamEntrFisc paramEntreFiscal = ServiceProviderHelper<IParamEntrFiscService>.Instance.ChargerParamEntrFiscParEntrFiscId(titreMouvementAffecter.EntrFiscId, out paramResult);
                result.Merge(paramResult);

                if (result.IsSuccess && paramEntreFiscal != null)
                {
                    _formDAA = paramEntreFiscal.FormDAA;
                    _formDSA = paramEntreFiscal.FormDSA;
                }

                // Same flagging as in the view initialization handler: distillation or relocation
                // types set their flag to true; other types leave both flags unchanged.
                switch (titreMouvementAffecter.TypeTitreMvtSpecifique)
                {
                    case ParametreCst.TypeTitreMvtSpecifiqueEnum.DISTILLATION:
                        CurrentItem.DAADisti = true;
                        break;
                    case ParametreCst.TypeTitreMvtSpecifiqueEnum.RELOGEMENT:
                        CurrentItem.DAARelog = true;
                        break;
                }

                this.ThrowBusinessResult(result);
                return true;
            }

            this.ThrowBusinessResult(result);
            return false;
        }
        #endregion

        /// <summary>
        /// Méthode statique permettant la transformation d'un type de mouvement Entité en type de mouvement proxy
        /// </summary>
        /// <param name="titreMouvementAAffecter">Type de mouvement à transformer</param>
        /// <returns>Un type de mouvement proxy</returns>
        private static TitreMouvementListe TitreMouvementVersListeNavigation(TitreMouvement titreMouvementAAffecter)
        {
            // Builds the light navigation row from the four columns the grid shows; the row's Date
            // comes from the removal date DtEnlev, not from the document date.
            return new TitreMouvementListe()
            {
                Id = titreMouvementAAffecter.Id,
                Date = titreMouvementAAffecter.DtEnlev,
                TypeTitreMvt = titreMouvementAAffecter.TypeTitreMvtId,
                NrDocument = titreMouvementAAffecter.NrDocument
            };
        }

        /// <summary>
        /// Evalue si une indication d'origine peut être benerée pour ce produit
        /// </summary>
        /// <param name="unTitreMouvementDetail">Détail du titre de mouvement.</param>
        /// <param name="unVinAlc">Vin/alcool associé au détail.</param>
        /// <returns>True si l'indication d'origine peut être générée.</returns>
        private bool EstGenerableVPD(TitreMouvementDetail unTitreMouvementDetail, out VinAlc unVinAlc)
        {
            // Returns true and the wine/alcohol record only when the line has a country code, that
            // country is found, it is not the France constant, the application runs as the French
            // one, and the line's VinAlcId resolves to a record. In every other case unVinAlc
            // stays null and false is returned; a line without PaysId makes no service call at
            // all.
            unVinAlc = null;
            BusinessResult result;
            bool estGenerable = false;

            // On appel la méthode permettant de verifier si on doit generer le texte en anglais
            if (unTitreMouvementDetail.PaysId != null && !String.IsNullOrEmpty(unTitreMouvementDetail.PaysId))
            {
                // Country codes are compared with OrdinalIgnoreCase against CommonCst.Pays.France,
                // so a line shipped to France never gets the generated indication.
                Pays unPays = InstanceFor<PaysUIService>(PaysUIService.DefaultDescription).DonnerPaysParCodeIso(unTitreMouvementDetail.PaysId, out result);
                if (result.IsSuccess && unPays != null && !string.Equals(unPays.Id, CommonCst.Pays.France, StringComparison.OrdinalIgnoreCase) && InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    BusinessResult resultVinAlc;
                    unVinAlc = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcUIService.DonnerElement(unTitreMouvementDetail.VinAlcId, out resultVinAlc);
                    result.Merge(resultVinAlc);

                    if (unVinAlc != null)
                    {
                        estGenerable = true;
                    }
                }
                // The merged country and wine/alcohol results are raised whenever the line had a
                // country code, even when the indication turned out not to be generable.
                this.ThrowBusinessResult(result);
            }

            return estGenerable;
        }

        /// <summary>
        /// Ouvre la liste des documents pour recuperer le document selectionne dans la liste et le charger dans le titre mouvement
        /// </summary>
        public void OuvrirListeDocument()
        {
            // The document list opens filtered on the entry's current dispatch origin; the
            // selection returned, possibly null, goes straight into RenseignerTitreMouvement,
            // which does nothing when the data is incomplete.
            InfosTitreMvtInterop infoTitre = ListeDocumentInteropServiceProxy.Instance.OuvrirListeDocument(CurrentItem.OrigineExpe);

            RenseignerTitreMouvement(infoTitre);
        }

        /// <summary>
        /// Methode pour renseigner le titre mouvement avec le document sélectionné dans la liste de Document.
        /// </summary>
        /// <param name="infosTitreMvt">Document à charger.</param>
        public void RenseignerTitreMouvement(InfosTitreMvtInterop infosTitreMvt)
        {
            BusinessResult result;
            BusinessResult result2 = new BusinessResult();

            // Nothing is filled unless the selection, its document, the delivery, destination and
            // transport addresses and the detail collection are all present; a cancelled list
            // therefore leaves the screen unchanged.
            if (infosTitreMvt != null && infosTitreMvt.DocumentInterop != null && infosTitreMvt.DocumentInterop.DestAdresse != null && infosTitreMvt.DocumentInterop.LieuLivrAdresse != null && infosTitreMvt.DocumentInterop.TranspAdresse != null && infosTitreMvt.DocumentInterop.Details != null)
            {
                // The Manager's default append runs first; every assignment below then targets
                // whatever CurrentItem is once it returns.
                Manager.AppendExecutedDefault(null);

                this.CurrentItem.DocumentId = infosTitreMvt.DocumentInterop.Id;
                this.CurrentItem.OrigineExpe = EnumHelper.GetValueOfEnum<ParametreCst.OrigineExpeEnum>(infosTitreMvt.TitreMouvementInterop.OrigineExpe);
                // The fiscal warehouse is cleared here and only set at the end, once the detail
                // lines have shown which warehouse comes first.
                this.CurrentItem.EntrFiscId = Guid.Empty;
                this.CurrentItem.TypeTitreMvtId = infosTitreMvt.TypeTitreMvtId;
                // The entry keeps the Id supplied by the interop data only when that Id is
                // non-empty; otherwise the Id it already has stays.
                if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.TitreMouvementInterop.Id))
                {
                    this.CurrentItem.Id = infosTitreMvt.TitreMouvementInterop.Id;
                }

                // Each address sub-object is put into edit mode before its fields are overwritten;
                // the same BeginEdit precedes the destination and transport address blocks.
                this.CurrentItem.LieuLivrAdresse.BeginEdit();
                this.CurrentItem.LieuLivrAdresse.CodePostal = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Cp;
                this.CurrentItem.LieuLivrAdresse.Libelle = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Libelle;
                this.CurrentItem.LieuLivrAdresse.Ville = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Commune;
                this.CurrentItem.LieuLivrAdresse.Pays = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Pays;
                this.CurrentItem.LieuLivrAdresse.Telephone1 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone1;
                this.CurrentItem.LieuLivrAdresse.Telephone2 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone2;
                this.CurrentItem.LieuLivrAdresse.Telephone3 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Telephone3;
                this.CurrentItem.LieuLivrAdresse.EMail = infosTitreMvt.DocumentInterop.LieuLivrAdresse.EMail;
                this.CurrentItem.LieuLivrAdresse.Fax1 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Fax1;
                this.CurrentItem.LieuLivrAdresse.Fax2 = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Fax2;
                this.CurrentItem.LieuLivrNom = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Nom;
                this.CurrentItem.LieuLivrPrenom = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Prenom;
                this.CurrentItem.LieuLivrTitreCode = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Titre;
                this.CurrentItem.EnlevPropriete = infosTitreMvt.DocumentInterop.EstVenteDirecte;
                this.CurrentItem.DtDocument = infosTitreMvt.DocumentInterop.Dt;
                // Removal date and time are set to the moment the document is picked, not taken
                // from the document; the time is stored as a short time string.
                this.CurrentItem.DtEnlev = DateTime.Now;
                this.CurrentItem.HeureEnlev = DateTime.Now.ToShortTimeString();
                this.CurrentItem.LieuDeDestination = infosTitreMvt.DocumentInterop.LieuLivrAdresse.Commune;

                // For purchase documents the destination is this company's own fiscal warehouse:
                // the one attached to the depot of the first document line, looked up only when
                // the document carries a company id. If none is found, the destination address is
                // left as it was.
                if (DocumentRules.EstTypeDocumentsAchat(EnumHelper.GetValueOfEnum<DocumentCst.TypeDocumentEnum>(infosTitreMvt.DocumentInterop.TypeDocument)))
                {
                    // Pour un achat on donne l'adresse de l'entrepot de destination, c'est à dire celui du document PHP
                    if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                    {
                        Guid depotId = infosTitreMvt.DocumentInterop.Details.Items[0].DepotId;
                        List<Guid> listeEntrFiscIdDestination = ServiceProviderHelper<IEntrFiscService>.Instance.DonnerListeEntrFiscIdDepotSociete(infosTitreMvt.DocumentInterop.SocieteId, new List<Guid>() { depotId }, out result);
                        this.ThrowBusinessResult(result);
                        BusinessResult resultEntrFisc;
                        EntrFisc entrFiscDestination = null;
                        // Only the first warehouse id in the returned list is used when the depot
                        // maps to several.
                        if (listeEntrFiscIdDestination != null && listeEntrFiscIdDestination.Count > 0)
                        {
                            entrFiscDestination = ServiceProviderHelper<IEntrFiscService>.Instance.ChargerEntrFiscParId(listeEntrFiscIdDestination[0], out resultEntrFisc);
                            this.ThrowBusinessResult(resultEntrFisc);
                        }

                        if (entrFiscDestination != null)
                        {
                            this.CurrentItem.DestAdresse.BeginEdit();
                            this.CurrentItem.DestAdresse.CodePostal = entrFiscDestination.AdressePostale.CodePostal;
                            this.CurrentItem.DestAdresse.Libelle = entrFiscDestination.AdressePostale.Libelle;
                            this.CurrentItem.DestAdresse.Ville = entrFiscDestination.AdressePostale.Ville;
                            this.CurrentItem.DestAdresse.Pays = entrFiscDestination.AdressePostale.Pays;
                            this.CurrentItem.DestAdresse.Telephone1 = entrFiscDestination.AdressePostale.Telephone1;
                            this.CurrentItem.DestAdresse.Telephone2 = entrFiscDestination.AdressePostale.Telephone2;
                            this.CurrentItem.DestAdresse.Telephone3 = entrFiscDestination.AdressePostale.Telephone3;
                            this.CurrentItem.DestAdresse.Fax1 = entrFiscDestination.AdressePostale.Fax1;
                            this.CurrentItem.DestAdresse.Fax2 = entrFiscDestination.AdressePostale.Fax2;
                            this.CurrentItem.DestAdresse.EMail = entrFiscDestination.AdressePostale.EMail;
                            this.CurrentItem.DestNom = entrFiscDestination.AdressePostale.Nom;
                            this.CurrentItem.DestPrenom = entrFiscDestination.AdressePostale.Prenom;
                            this.CurrentItem.DestTitreCode = entrFiscDestination.AdressePostale.Titre;
                            this.CurrentItem.NumUT = infosTitreMvt.TitreMouvementInterop.NumUT;
                        }
                    }
                }
                else
                {
                    // For every other document type the destination address, names, title and
                    // transport/EORI numbers come straight from the document's destination data;
                    // NumEORI is only filled in this branch.
                    this.CurrentItem.DestAdresse.BeginEdit();
                    this.CurrentItem.DestAdresse.CodePostal = infosTitreMvt.DocumentInterop.DestAdresse.Cp;
                    this.CurrentItem.DestAdresse.Libelle = infosTitreMvt.DocumentInterop.DestAdresse.Libelle;
                    this.CurrentItem.DestAdresse.Ville = infosTitreMvt.DocumentInterop.DestAdresse.Commune;
                    this.CurrentItem.DestAdresse.Pays = infosTitreMvt.DocumentInterop.DestAdresse.Pays;
                    this.CurrentItem.DestAdresse.Telephone1 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone1;
                    this.CurrentItem.DestAdresse.Telephone2 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone2;
                    this.CurrentItem.DestAdresse.Telephone3 = infosTitreMvt.DocumentInterop.DestAdresse.Telephone3;
                    this.CurrentItem.DestAdresse.Fax1 = infosTitreMvt.DocumentInterop.DestAdresse.Fax1;
                    this.CurrentItem.DestAdresse.Fax2 = infosTitreMvt.DocumentInterop.DestAdresse.Fax2;
                    this.CurrentItem.DestAdresse.EMail = infosTitreMvt.DocumentInterop.DestAdresse.EMail;
                    this.CurrentItem.DestNom = infosTitreMvt.DocumentInterop.DestAdresse.Nom;
                    this.CurrentItem.DestPrenom = infosTitreMvt.DocumentInterop.DestAdresse.Prenom;
                    this.CurrentItem.DestTitreCode = infosTitreMvt.DocumentInterop.DestAdresse.Titre;
                    this.CurrentItem.NumUT = infosTitreMvt.TitreMouvementInterop.NumUT;
                    this.CurrentItem.NumEORI = infosTitreMvt.TitreMouvementInterop.NumEORI;
                }

                // The transport address is always copied from the document, whatever the document
                // type.
                this.CurrentItem.TranspAdresse.BeginEdit();
                this.CurrentItem.TranspAdresse.CodePostal = infosTitreMvt.DocumentInterop.TranspAdresse.Cp;
                this.CurrentItem.TranspAdresse.Libelle = infosTitreMvt.DocumentInterop.TranspAdresse.Libelle;
                this.CurrentItem.TranspAdresse.Ville = infosTitreMvt.DocumentInterop.TranspAdresse.Commune;
                this.CurrentItem.TranspAdresse.Pays = infosTitreMvt.DocumentInterop.TranspAdresse.Pays;
                this.CurrentItem.TranspAdresse.Telephone1 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone1;
                this.CurrentItem.TranspAdresse.Telephone2 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone2;
                this.CurrentItem.TranspAdresse.Telephone3 = infosTitreMvt.DocumentInterop.TranspAdresse.Telephone3;
                this.CurrentItem.TranspAdresse.Fax1 = infosTitreMvt.DocumentInterop.TranspAdresse.Fax1;
                this.CurrentItem.TranspAdresse.Fax2 = infosTitreMvt.DocumentInterop.TranspAdresse.Fax2;
                this.CurrentItem.TranspAdresse.EMail = infosTitreMvt.DocumentInterop.TranspAdresse.EMail;
                this.CurrentItem.TranspNom = infosTitreMvt.DocumentInterop.TranspAdresse.Nom;
                this.CurrentItem.TranspPrenom = infosTitreMvt.DocumentInterop.TranspAdresse.Prenom;
                this.CurrentItem.TranspTitreCode = infosTitreMvt.DocumentInterop.TranspAdresse.Titre;

                // An empty fiscal representative id leaves RepreFiscId unchanged instead of
                // clearing it.
                if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.RepreFiscal))
                {
                    this.CurrentItem.RepreFiscId = infosTitreMvt.DocumentInterop.RepreFiscal;
                }

                this.CurrentItem.DestNumAccise = infosTitreMvt.TitreMouvementInterop.DestNumAccise;
                this.CurrentItem.DestNumTVA = infosTitreMvt.TitreMouvementInterop.DestNumTVA;
                this.CurrentItem.TranspNumTVA = infosTitreMvt.TitreMouvementInterop.TranspNumTVA;
                this.CurrentItem.LieuLivrNumAccise = infosTitreMvt.TitreMouvementInterop.LieuLivrNumAccise;
                this.CurrentItem.LieuLivrNumTVA = infosTitreMvt.TitreMouvementInterop.LieuLivrNumTVA;

                // Totals are reset to zero; they are not summed from the lines here, and the
                // RecalculVolume command recomputes them from the details.
                this.CurrentItem.Volume = 0;
                this.CurrentItem.VolAlcPur = 0;
                this.CurrentItem.ClientCEE = infosTitreMvt.ClientCEE;

                // Recuperation des données specifique recuperer de paramentrée Gamma pour envoie de doucment via edi.
                string[] tab = { System.Convert.ToString(this.CurrentItem.DureeTransp, CultureInfo.CurrentUICulture), EnumHelper.GetDataValue<DocumentCst.TitreMvtDureeTranspType>(this.CurrentItem.DureeTranspType) };
                // The duration text is built from the values already on CurrentItem, since the
                // picked document does not supply a duration.
                this.CurrentItem.DureeTotaleTransp = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Duree", tab).Trim();

                // Existing lines are dropped before rebuilding; the two lists collect, per fiscal
                // warehouse, the excise number accepted for it and the distinct depots of the kept
                // lines.
                this.CurrentItem.Details.Clear();
                List<EntrFiscNumeroAccise> listeEntrFiscNumeroAccise = new List<EntrFiscNumeroAccise>();
                List<Guid> listeDepot = new List<Guid>();

                this.CurrentItem.Details.Filtered = true;

                // firstEntrFiscRencontre keeps the first fiscal warehouse met across all lines and
                // becomes the entry's warehouse; entrFiscIdCourant is the warehouse of the line
                // being processed.
                Guid firstEntrFiscRencontre = Guid.Empty;
                Guid entrFiscIdCourant = Guid.Empty;

                // Each document line becomes a detail line only if its depot leads to a fiscal
                // warehouse and its excise number matches the one already accepted for that
                // warehouse. Example: line A in depot D1 of warehouse W uses W's number N1, so (W,
                // N1) is recorded and A is kept; line B in depot D2 of W has its own number N2,
                // does not match N1 and is dropped; a line of another warehouse W2 records (W2,
                // its number) and is kept.
                foreach (DocDetailInterop docDetail in infosTitreMvt.DocumentInterop.Details.Items)
                {
                    DepotSociete depotSociete = null;

                    if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                    {
                        depotSociete = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(infosTitreMvt.DocumentInterop.SocieteId, docDetail.DepotId, out result);
                        this.ThrowBusinessResult(result);
                        // entrFiscIdCourant is only overwritten when this line's depot has a
                        // warehouse, so a line whose depot has none carries over the value from
                        // earlier lines.
                        if (depotSociete != null && !GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId))
                        {
                            entrFiscIdCourant = depotSociete.EntrFiscId.Value;
                            if (!GuidHelper.IsNullOrEmpty(depotSociete.EntrFiscId) && GuidHelper.IsNullOrEmpty(firstEntrFiscRencontre))
                            {
                                firstEntrFiscRencontre = depotSociete.EntrFiscId.Value;
                            }
                        }
                    }

                    TitreMouvementDetail detailTitreMouvement = null;

                    // Until some line has revealed a warehouse, lines are skipped entirely and no
                    // detail is created for them.
                    if (!GuidHelper.IsNullOrEmpty(firstEntrFiscRencontre) && !GuidHelper.IsNullOrEmpty(entrFiscIdCourant))
                    {
                        IEnumerable<EntrFiscNumeroAccise> listeEntrFiscNumeroAcciseAssocie = listeEntrFiscNumeroAccise.Where(s => GuidHelper.IsEqual(s.EntrFiscId, entrFiscIdCourant));

                        // First line seen for this warehouse: the accepted excise number is the
                        // depot's own dispatch-place number when NrAcciseDifferent is set,
                        // otherwise the warehouse's NrAccise, and the line is kept.
                        if (!listeEntrFiscNumeroAcciseAssocie.Any())
                        {
                            EntrFiscNumeroAccise entrFiscNumeroAccise = new EntrFiscNumeroAccise();

                            if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                            {
                                depotSociete = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(infosTitreMvt.DocumentInterop.SocieteId, docDetail.DepotId, out result);
                                this.ThrowBusinessResult(result);
                            }

                            if (depotSociete != null)
                            {
                                entrFiscNumeroAccise.EntrFiscId = depotSociete.EntrFiscId.Value;
                                if (depotSociete.NrAcciseDifferent)
                                {
                                    entrFiscNumeroAccise.NrAcciseAssocie = depotSociete.NrAcciseLieuExpe;
                                }
                                else
                                {
                                    EntrFisc paramEntrFisc = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out result);

                                    this.ThrowBusinessResult(result);
                                    if (paramEntrFisc != null)
                                    {
                                        entrFiscNumeroAccise.NrAcciseAssocie = paramEntrFisc.NrAccise;
                                    }
                                }

                                listeEntrFiscNumeroAccise.Add(entrFiscNumeroAccise);
                                detailTitreMouvement = new TitreMouvementDetail();

                                this.CurrentItem.Details.AddEntity(detailTitreMouvement);
                            }
                        }
                        else
                        {
                            // Later lines for an already-seen warehouse are kept only when their
                            // excise number, chosen the same way, equals the recorded one ignoring
                            // case; the first match adds the detail and stops the search.
                            if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                            {
                                depotSociete = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(infosTitreMvt.DocumentInterop.SocieteId, docDetail.DepotId, out result);
                                this.ThrowBusinessResult(result);
                            }

                            if (depotSociete != null)
                            {
                                EntrFisc paramEntrFisc = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out result);
                                this.ThrowBusinessResult(result);
                                if (paramEntrFisc != null)
                                {
                                    foreach (EntrFiscNumeroAccise entrFiscList in listeEntrFiscNumeroAcciseAssocie)
                                    {
                                        if ((depotSociete.NrAcciseDifferent && String.Equals(entrFiscList.NrAcciseAssocie, depotSociete.NrAcciseLieuExpe, StringComparison.OrdinalIgnoreCase))
                                            || (!depotSociete.NrAcciseDifferent && String.Equals(entrFiscList.NrAcciseAssocie, paramEntrFisc.NrAccise, StringComparison.OrdinalIgnoreCase)))
                                        {
                                            detailTitreMouvement = new TitreMouvementDetail();
                                            this.CurrentItem.Details.AddEntity(detailTitreMouvement);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // The depot is recorded once in listeDepot for the warehouse list built
                        // after the loop; IndexOf returning -1 means it is not yet there.
                        if (detailTitreMouvement != null)
                        {
                            if (listeDepot.IndexOf(docDetail.DepotId) == -1)
                            {
                                listeDepot.Add(docDetail.DepotId);
                            }

                            // Lines with no matching accounting movement line keep an empty
                            // detail: it stays in Details but none of the fields below are filled.
                            // Errors from this lookup and the product lookups go to result2 and
                            // are raised together at the end instead of stopping the loop.
                            Guid detailMVT = ServiceProviderHelper<IDocumentService>.Instance.DonnerMvtComptaMatDetailIdSuivantDocDetailId(infosTitreMvt.DocumentInterop.Id, docDetail.NrLigne, out result);

                            result2.Merge(result);

                            if (!GuidHelper.IsNullOrEmpty(detailMVT))
                            {
                                detailTitreMouvement.EntrFiscId = entrFiscIdCourant;
                                // The degree is converted with the invariant culture so the
                                // decimal separator does not depend on the user's settings.
                                detailTitreMouvement.Degre = Convert.ToDouble(docDetail.Degre, CultureInfo.InvariantCulture);

                                // Quantity, weights, volume and parcel count are copied only when
                                // the document value is not marked EstNull, so missing values keep
                                // the detail's defaults rather than becoming zero.
                                if (!docDetail.Quantite.EstNull)
                                {
                                    detailTitreMouvement.Quantite = docDetail.Quantite.Valeur;
                                }

                                if (!docDetail.PdsNet.EstNull)
                                {
                                    detailTitreMouvement.PoidsN = Convert.ToDecimal(docDetail.PdsNet.Valeur);
                                }

                                if (!docDetail.PdsBrut.EstNull)
                                {
                                    detailTitreMouvement.PoidsB = Convert.ToDecimal(docDetail.PdsBrut.Valeur);
                                }

                                if (!docDetail.Volume.EstNull)
                                {
                                    detailTitreMouvement.Volume = docDetail.Volume.Valeur;
                                }

                                if (!docDetail.NbColis.EstNull)
                                {
                                    detailTitreMouvement.NbColis = docDetail.NbColis.Valeur;
                                }

                                detailTitreMouvement.TypeCol = docDetail.TypeColis;
                                detailTitreMouvement.Unite = docDetail.Unite;
                                // The line's country is the destination country; EstGenerableVPD
                                // below relies on it to decide whether the origin indication is
                                // generated.
                                detailTitreMouvement.PaysId = this.CurrentItem.DestAdresse.Pays;
                                detailTitreMouvement.CodeProduitAccise = docDetail.ArticleInterop.CodeProduitAccise;
                                detailTitreMouvement.CategProduitVinicole = docDetail.ArticleInterop.CategProduitVinicole;
                                detailTitreMouvement.MvtComptaMatDetailId = docDetail.MvtComptaMatDetailId;
                                detailTitreMouvement.DesignationCommerciale = docDetail.ArticleInterop.DesignationCommerciale;
                                detailTitreMouvement.DepotId = docDetail.DepotId;
                                // A positive complementary parcel line number adds the fixed
                                // mention text to AutresInformations.
                                if (docDetail.NrLigColComp > 0)
                                {
                                    detailTitreMouvement.AutresInformations = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.MentionAutresInformations");
                                }

                                // Product, then product family, give the line its wine/alcohol
                                // reference; without a family or a VinAlcId on it, no VinAlcId is
                                // set and no origin indication is generated for the line.
                                Produit produit = ServiceProviderHelper<IProduitService>.Instance.ChargerProduitParCode(docDetail.ArticleInterop.Code, out result);
                                result2.Merge(result);
                                if (produit != null)
                                {
                                    if (produit.FamPdtId.HasValue && !GuidHelper.IsEqual(produit.FamPdtId, Guid.Empty))
                                    {
                                        FamArt familleProduit = ServiceProviderHelper<Lanlavik.GC.GestionCom.Produits.IFamArtService>.Instance.ChargerParId(produit.FamPdtId.Value, out result);
                                        if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(familleProduit.VinAlcId))
                                        {
                                            detailTitreMouvement.VinAlcId = familleProduit.VinAlcId;

                                            VinAlc unVinAlc;
                                            if (EstGenerableVPD(detailTitreMouvement, out unVinAlc))
                                            {
                                                TitreMouvementRules.GenererVPDIndicationOrigine(detailTitreMouvement, unVinAlc, CultureInfo.CurrentUICulture);
                                            }
                                        }
                                    }
                                }

                                // Goods under the SousCRD tax state get the fixed tax-mark text;
                                // any other or empty state leaves MarFisc as it is.
                                if (!StringHelper.IsNullOrEmpty(docDetail.EtatFiscalId) && String.Equals(docDetail.EtatFiscalId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase))
                                {
                                    detailTitreMouvement.MarFisc = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.VpdMarqueFiscale");
                                }

                                // Recuperation des données specifique recuperer de paramentrée Gamma pour envoie de doucment via edi.
                                Article articleGamma = docDetail.ArticleInterop;
                                detailTitreMouvement.DescCommerciale = articleGamma.LibLong;
                                detailTitreMouvement.ZoneViti = articleGamma.ZoneViti;
                                detailTitreMouvement.NomenUE = articleGamma.NomencUE;
                                // A 12-character EU nomenclature gives its last four characters as
                                // the complementary code, e.g. "123456789012" gives "9012"; any
                                // other length leaves CodeCompl unset.
                                if (articleGamma.NomencUE.Length == 12)
                                {
                                    detailTitreMouvement.CodeCompl = articleGamma.NomencUE.Substring(8, 4);
                                }
                            }
                        }
                    }
                }

                // The warehouse list is rebuilt from the depots of kept lines, without duplicates,
                // and only when the document has a company.
                if (!GuidHelper.IsNullOrEmpty(infosTitreMvt.DocumentInterop.SocieteId))
                {
                    List<Guid> listeEntrFiscIdDepots = ServiceProviderHelper<IEntrFiscService>.Instance.DonnerListeEntrFiscIdDepotSociete(infosTitreMvt.DocumentInterop.SocieteId, listeDepot, out result);
                    this.CurrentItem.ListeEntrFiscId = new List<Guid>();

                    foreach (var item in listeEntrFiscIdDepots)
                    {
                        // List<Guid>.Find returns Guid.Empty when no element matches, so an empty
                        // result here means the warehouse is not yet in the list and is added.
                        if (GuidHelper.IsNullOrEmpty(this.CurrentItem.ListeEntrFiscId.Find(l => GuidHelper.IsEqual(l, item))))
                        {
                            this.CurrentItem.ListeEntrFiscId.Add(item);
                        }
                    }
                }

                // Header data comes from the first warehouse met: company name through
                // EntrepriseFacturanteRules, warehouse address and excise number; nothing is
                // filled when no detail line was kept.
                EntrFisc paramEntrFislc = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(firstEntrFiscRencontre, out result);
                this.ThrowBusinessResult(result);
                if (paramEntrFislc != null && this.CurrentItem.Details.Count > 0)
                {
                    if (!GuidHelper.IsNullOrEmpty(firstEntrFiscRencontre))
                    {
                        EntrepriseFacturante entrepriseFacturante = this.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(paramEntrFislc.SocieteId, out result);
                        this.ThrowBusinessResult(result);
                        if (entrepriseFacturante != null)
                        {
                            this.CurrentItem.RaisonSociale = EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFacturante);
                            this.CurrentItem.EntrFiscAdresse = paramEntrFislc.AdressePostale;
                            this.CurrentItem.ExpediteurNrAccise = paramEntrFislc.NrAccise;

                            // Depot name, address and dispatch-place excise number come from the
                            // depot of the first kept detail line.
                            Depot depot = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService.DonnerElement(this.CurrentItem.Details[0].DepotId, out result);
                            this.ThrowBusinessResult(result);
                            if (depot != null)
                            {
                                this.CurrentItem.NomDepot = depot.Nom;
                                this.CurrentItem.DepotAdresse = DepotRules.ConvertirDepotAdressePostale(depot);
                            }

                            // The company-depot link is looked up with the billing company of the
                            // warehouse; its own dispatch number is used when NrAcciseDifferent is
                            // set, otherwise the warehouse's NrAccise.
                            DepotSociete depotSociete = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(entrepriseFacturante.Id, this.CurrentItem.Details[0].DepotId, out result);
                            this.ThrowBusinessResult(result);
                            if (depotSociete != null)
                            {
                                if (depotSociete.NrAcciseDifferent)
                                {
                                    this.CurrentItem.LieuExpeNrAccise = depotSociete.NrAcciseLieuExpe;
                                }
                                else
                                {
                                    this.CurrentItem.LieuExpeNrAccise = paramEntrFislc.NrAccise;
                                }
                            }
                        }
                    }
                }

                ParametreCst.TypeTitreMvtEnum? controlTypeMvt = null;

                // When the selection carries no movement type, TitreMouvementRules proposes one
                // from the selection, the current company's country, the warehouse excise number
                // and the French-application flag. CheckNullRef raises the given message if the
                // warehouse cannot be loaded.
                if (StringHelper.IsNullOrEmpty(infosTitreMvt.TypeTitreMvtId))
                {
                    EntrFisc paramEntrFisc = ExceptionHelper.CheckNullRef(this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).EntrFiscUIService.DonnerElement(firstEntrFiscRencontre, out result), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.EntrFisc, CultureInfo.CurrentUICulture));
                    this.ThrowBusinessResult(result);
                    TitreMouvementRules.ProposerTypeTitreMouvement(infosTitreMvt, InfosDossierUIContext.DefaultContext.PaysSocieteCourante, out controlTypeMvt, paramEntrFisc.NrAccise, InfosAppliUIContext.DefaultContext.EstAppliFrance);
                }

                // Le type dest est dpendant du HB_TYPE et STATUT_MVT_ACCISE
                if (DocumentRules.ConvertTypeDocument(infosTitreMvt.DocumentInterop.TypeDocument) == DocumentCst.TypeDocumentEnum.Devis)
                {
                    // Quotes: DSA gives the Personne destination type; DAA gives PayementNormal
                    // for an EEC client and Particulier otherwise; other types leave
                    // TypeDestination unchanged.
                    if (String.Equals(infosTitreMvt.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DSA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        this.CurrentItem.TypeDestination = TypeDestinationEnum.Personne.GetDataValue();
                    }
                    else if (String.Equals(infosTitreMvt.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (infosTitreMvt.ClientCEE)
                        {
                            this.CurrentItem.TypeDestination = TypeDestinationEnum.PayementNormal.GetDataValue();
                        }
                        else
                        {
                            this.CurrentItem.TypeDestination = TypeDestinationEnum.Particulier.GetDataValue();
                        }
                    }
                }
                else if (DocumentRules.EstTypeDocumentsVente(DocumentRules.ConvertTypeDocument(infosTitreMvt.DocumentInterop.TypeDocument)))
                {
                    // Sales documents: DSA gives Personne; DAA for a non-EEC client gives
                    // Particulier; FRO is copied as the movement type; when the selection carried
                    // no type, none of these comparisons match and the proposed type, if any,
                    // becomes the movement type.
                    if (String.Equals(infosTitreMvt.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DSA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        this.CurrentItem.TypeDestination = TypeDestinationEnum.Personne.GetDataValue();
                    }
                    else if (String.Equals(infosTitreMvt.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (infosTitreMvt.ClientCEE)
                        {
                            // For a DAA to an EEC client the excise movement status picks the
                            // type: AprésDistribution gives PayementNormal, DepotTransitaire
                            // PayementDifere and Transitaire PayementExport; any other status
                            // leaves TypeDestination unchanged.
                            if (String.Equals(infosTitreMvt.StatutMvtAccise, DocumentCst.StatutMvtAcciseEnum.AprésDistribution.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                this.CurrentItem.TypeDestination = TypeDestinationEnum.PayementNormal.GetDataValue();
                            }

                            if (String.Equals(infosTitreMvt.StatutMvtAccise, DocumentCst.StatutMvtAcciseEnum.DepotTransitaire.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                this.CurrentItem.TypeDestination = TypeDestinationEnum.PayementDifere.GetDataValue();
                            }

                            if (String.Equals(infosTitreMvt.StatutMvtAccise, DocumentCst.StatutMvtAcciseEnum.Transitaire.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                this.CurrentItem.TypeDestination = TypeDestinationEnum.PayementExport.GetDataValue();
                            }
                        }
                        else
                        {
                            this.CurrentItem.TypeDestination = TypeDestinationEnum.Particulier.GetDataValue();
                        }
                    }
                    else if (String.Equals(infosTitreMvt.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.FRO.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        this.CurrentItem.TypeTitreMvtId = ParametreCst.TypeTitreMvtEnum.FRO.GetDataValue();
                    }
                    else if (controlTypeMvt.HasValue)
                    {
                        this.CurrentItem.TypeTitreMvtId = controlTypeMvt.Value.GetDataValue();
                    }
                }
                else
                {
                    // Every other document type, purchases included, gets PayementNormal.
                    this.CurrentItem.TypeDestination = TypeDestinationEnum.PayementNormal.GetDataValue();
                }

                // Marks the document as loaded, turns off the right of the volume-recalculation
                // control and re-enables detail filtering now that the lines are built.
                this.CurrentItem.DocumentCharge = true;
                this.CurrentItem.RecalcVolumeRightType = RightType.None;
                this.CurrentItem.Details.Filtered = true;

                // The shown number joins the document type code and the document number, e.g. type
                // "XY" and number "123" give "XY123"; ChoixRepertoire later drops the first two
                // characters of this value.
                this.CurrentItem.NrDocument = infosTitreMvt.DocumentInterop.TypeDocument + infosTitreMvt.DocumentInterop.NrDocument;
                // The entry's fiscal warehouse is the first one met in the loop, or Guid.Empty
                // when no line revealed one.
                this.CurrentItem.EntrFiscId = firstEntrFiscRencontre;

                //Recuperation des données specifique recuperer de paramentrée Gamma pour envoie de doucment via edi.
                ParamEntrFisc paramEntreFiscal = ServiceProviderHelper<Lanlavik.GC.ComptaMat.Parametre.IParamEntrFiscService>.Instance.ChargerParamEntrFiscParEntrFiscId(firstEntrFiscRencontre, out result);
                result2.Merge(result);
                // Form names for printing come from the parameters of that first warehouse; they
                // stay unchanged when the load returns nothing.
                if (paramEntreFiscal != null)
                {
                    _formDAA = paramEntreFiscal.FormDAA;
                    _formDSA = paramEntreFiscal.FormDSA;
                }

                // Errors collected during the loop are raised only now, after the entry has been
                // fully filled.
                if (!result2.IsSuccess)
                {
                    this.ThrowBusinessResult(result2);
                }
            }
        }

        /// <summary>
        /// Imprime la liste des titres de mouvement de la liste de navigation.
        /// </summary>
        public void ImprimerListeVers()
        {
            // The counter number is filled if possible and the current entry is saved first, so
            // the printed list includes its latest data; printing continues only if the current
            // business result is a success.
            if (this.CurrentItem != null)
            {
                this.CurrentItem.RenseignerCompteurTitreMouvementSiPossible();

                this.Manager.SaveExecutedDefault(this);
            }

            if (this.GetCurrentBusinessResult().IsSuccess)
            {
                List<InfosTitreMvtInterop> listeTitre = new List<InfosTitreMvtInterop>();
                List<Guid> listeTitreId = new List<Guid>();
                // Ids come from the rows currently in the navigation list, in their order, not
                // only the selected entry.
                foreach (EntityViewBase<TitreMouvementListe> unItem in this.Manager.ListeNavigation.CurrentItems)
                {
                    listeTitreId.Add(unItem.Entity.Id);
                }

                BusinessResult result;
                FournisseurTitreMouvement listeFournitTitreMvt = ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerListeTitreMouvementParId(listeTitreId, out result);
                if (this.CheckBusinessResult(result))
                {
                    if (listeFournitTitreMvt != null && listeFournitTitreMvt.ListeTitreMouvementDocument != null && listeFournitTitreMvt.ListeTitreMouvementDocument.Count > 0)
                    {
                        foreach (TitreMouvementDocument titreInfo in listeFournitTitreMvt.ListeTitreMouvementDocument)
                        {
                            // Each document is turned into print data with the list of companies
                            // returned with it; documents that yield null are left out.
                            InfosTitreMvtInterop infoTitre = TitreMouvementTransformation.TitreMouvementVersInfosTitreMvt(titreInfo, listeFournitTitreMvt.ListeSociete);

                            if (infoTitre != null)
                            {
                                listeTitre.Add(infoTitre);
                            }
                        }
                    }

                    // The print call is made whenever the load succeeded, even when no document
                    // produced print data and the list is empty.
                    TitreMouvementInteropServiceProxy.Instance.ImprimerListeTitreMouvement(listeTitre);
                }
            }
        }

        /// <summary>
        /// Génère le formulaire spécifique associé au type du titre de mouvement du document en cours.
        /// </summary>
        public void ImprimerVers()
        {
            // Si l'impression est autorisé on finit le traitement sinon on affiche un message à l'utilisateur.
            if (!(FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementEdition).Value == RightType.None && InfosDossierUIContext.DefaultContext.PossedeOptionGestionDroits))
            {
                // Printing goes through the same fill-counter then save sequence, so the printed
                // form matches stored data; nothing is printed when that save fails.
                this.CurrentItem.RenseignerCompteurTitreMouvementSiPossible();

                this.Manager.SaveExecutedDefault(this);
                if (this.GetCurrentBusinessResult().IsSuccess)
                {
                    // A DAA needs FormDAA and a DSA needs FormDSA; when the matching form is
                    // missing, a warning naming the type is shown and nothing is printed. Other
                    // movement types are not checked.
                    if ((String.Equals(this.CurrentItem.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue(), StringComparison.OrdinalIgnoreCase) && StringHelper.IsNullOrEmpty(this.FormDAA))
                        || (String.Equals(this.CurrentItem.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DSA.GetDataValue(), StringComparison.OrdinalIgnoreCase) && StringHelper.IsNullOrEmpty(this.FormDSA)))
                    {
                        string[] tabDoc = { this.CurrentItem.TypeTitreMvtId };
                        DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.FormeNonRenseignee", tabDoc));
                    }
                    else
                    {
                        // Copies the screen values into the interop objects used by the print
                        // form: three addresses, places, transport data, volumes and tax numbers.
                        // ImprimerTitreMouvement repeats the same mapping for the Spanish file.
                        InfosTitreMvtInterop infosTitre = new InfosTitreMvtInterop();
                        TitreMouvementInterop titreInterop = new TitreMouvementInterop();
                        Lanlavik.GC.Common.AdresseInterop adrLieuLivrInterop = new Common.AdresseInterop();
                        Lanlavik.GC.Common.AdresseInterop adrTranspInterop = new Common.AdresseInterop();
                        Lanlavik.GC.Common.AdresseInterop adrDestinataireInterop = new Common.AdresseInterop();

                        titreInterop.Id = this.CurrentItem.Id;
                        infosTitre.TypeTitreMvtId = this.CurrentItem.TypeTitreMvtId;
                        infosTitre.EntrFiscId = this.CurrentItem.EntrFiscId;

                        adrLieuLivrInterop.Cp = this.CurrentItem.LieuLivrAdresse.CodePostal;
                        adrLieuLivrInterop.Libelle = this.CurrentItem.LieuLivrAdresse.Libelle;
                        adrLieuLivrInterop.Commune = this.CurrentItem.LieuLivrAdresse.Ville;
                        adrLieuLivrInterop.Pays = this.CurrentItem.LieuLivrAdresse.Pays;
                        adrLieuLivrInterop.Nom = this.CurrentItem.LieuLivrNom;
                        adrLieuLivrInterop.Prenom = this.CurrentItem.LieuLivrPrenom;
                        adrLieuLivrInterop.Titre = this.CurrentItem.LieuLivrTitre;
                        titreInterop.LieuLivrAdresse = adrLieuLivrInterop;

                        adrDestinataireInterop.Cp = this.CurrentItem.DestAdresse.CodePostal;
                        adrDestinataireInterop.Libelle = this.CurrentItem.DestAdresse.Libelle;
                        adrDestinataireInterop.Commune = this.CurrentItem.DestAdresse.Ville;
                        adrDestinataireInterop.Pays = this.CurrentItem.DestAdresse.Pays;
                        adrDestinataireInterop.Nom = this.CurrentItem.DestNom;
                        adrDestinataireInterop.Prenom = this.CurrentItem.DestPrenom;
                        adrDestinataireInterop.Titre = this.CurrentItem.DestTitre;
                        titreInterop.DestAdresse = adrDestinataireInterop;

                        adrTranspInterop.Cp = this.CurrentItem.TranspAdresse.CodePostal;
                        adrTranspInterop.Libelle = this.CurrentItem.TranspAdresse.Libelle;
                        adrTranspInterop.Commune = this.CurrentItem.TranspAdresse.Ville;
                        adrTranspInterop.Pays = this.CurrentItem.TranspAdresse.Pays;
                        adrTranspInterop.Nom = this.CurrentItem.TranspNom;
                        adrTranspInterop.Prenom = this.CurrentItem.TranspPrenom;
                        adrTranspInterop.Titre = this.CurrentItem.TranspTitre;
                        titreInterop.TranspAdresse = adrTranspInterop;

                        titreInterop.TypeTitreMvtId = this.CurrentItem.TypeTitreMvtId;
                        titreInterop.DtEnlev = this.CurrentItem.DtEnlev;

                        titreInterop.LieuDeDestination = this.CurrentItem.LieuDeDestination;
                        titreInterop.LieuDExpedition = this.CurrentItem.LieuDExpedition;
                        titreInterop.LieuDeDestinationVia = this.CurrentItem.LieuDeDestinationVia;

                        titreInterop.NumImmatriculation = this.CurrentItem.NumImmatriculation;
                        titreInterop.MoyenTransp = this.CurrentItem.MoyenTransp;
                        titreInterop.DureeTransp = this.CurrentItem.DureeTransp;

                        titreInterop.Volume = this.CurrentItem.Volume;
                        titreInterop.VolAlcPur = this.CurrentItem.VolAlcPur;

                        // The fiscal representative is set only when present, so the interop
                        // default stays otherwise.
                        if (this.CurrentItem.RepreFiscId.HasValue)
                        {
                            titreInterop.RepreFisc = this.CurrentItem.RepreFiscId.Value;
                        }

                        titreInterop.DestNumTVA = this.CurrentItem.DestNumTVA;
                        titreInterop.TranspNumTVA = this.CurrentItem.TranspNumTVA;

                        titreInterop.DtApurement = this.CurrentItem.DtApurement;
                        titreInterop.LieuLivrNumAccise = this.CurrentItem.LieuLivrNumAccise;
                        titreInterop.LieuLivrNumTVA = this.CurrentItem.LieuLivrNumTVA;
                        titreInterop.TypeGarant = this.CurrentItem.TypeGarant;

                        // TypeDestination and UniteTransport are held as text on the item and
                        // parsed as integers with the invariant culture; empty values are not
                        // sent.
                        if (!StringHelper.IsNullOrEmpty(this.CurrentItem.TypeDestination))
                        {
                            titreInterop.TypeDestination = Convert.ToInt32(this.CurrentItem.TypeDestination, CultureInfo.InvariantCulture);
                        }

                        titreInterop.ModeTransport = this.CurrentItem.ModeTransport;
                        titreInterop.OrganTransport = this.CurrentItem.OrganTransport;

                        if (!StringHelper.IsNullOrEmpty(this.CurrentItem.UniteTransport))
                        {
                            titreInterop.UniteTransport = Convert.ToInt32(this.CurrentItem.UniteTransport, CultureInfo.InvariantCulture);
                        }

                        BusinessResult resultChargement;

                        // The source document is reloaded through the service and converted;
                        // printing only goes ahead when the conversion gives a document.
                        infosTitre.DocumentInterop = DocumentTransformation.DocumentVersDocumentInterop(ServiceProviderHelper<ITitreMouvementService>.Instance.DonnerDocumentSuivantTitreMvt(this.CurrentItem.Id, out resultChargement));

                        this.CheckBusinessResult(resultChargement);
                        if (infosTitre.DocumentInterop != null)
                        {
                            // The company code comes from the billing company's dossier;
                            // CheckNullRef raises the given message when the company cannot be
                            // loaded. The destination company id is cleared before printing.
                            infosTitre.DocumentInterop.SocieteCode = ExceptionHelper.CheckNullRef(this.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(infosTitre.DocumentInterop.SocieteId, out resultChargement), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Societe, CultureInfo.CurrentUICulture)).Dossier.Code;
                            this.ThrowBusinessResult(resultChargement);
                            infosTitre.DocumentInterop.SocieteDestinationId = Guid.Empty;

                            infosTitre.TitreMouvementInterop = titreInterop;

                            // On charge la vue qui sera associé a l'impression.
                            TitreMouvementInteropServiceProxy.Instance.ImprimerTitreMouvement(infosTitre);
                        }
                    }
                }
            }
            else
            {
                // Reached only when right management is active and the edition right is None; with
                // right management off, printing is always allowed.
                DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
            }
        }

        /// <summary>
        /// Ouvre la liste des transporteurs et renseigne le transporteur sélectionné
        /// </summary>
        public void OuvrirListeTransporteur()
        {
            // Single-selection transporter lookup; a load is attempted only when exactly one key
            // comes back, and the method returns without touching the entry when the result fails
            // or no transporter is found.
            BusinessResult result = null;
            LookupHelper lookupHelper = new LookupHelper();
            lookupHelper.KindId = "GC.GestionCom.TransporteurModale";
            lookupHelper.IsMultiSelection = false;
            if (lookupHelper.ShowDialog() == DialogResult.OK)
            {
                List<Guid> clefs = lookupHelper.SelectedKeys as List<Guid>;

                Transporteur unTransporteur = null;

                if (clefs.Count == 1)
                {
                    unTransporteur = this.InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription).DonnerElement(clefs[0], out result);
                }

                if (!this.CheckBusinessResult(result) || unTransporteur == null)
                {
                    return;
                }

                this.CurrentItem.BeginEdit();
                // A physical person (PP) fills last name and first name; any other kind uses the
                // company name and leaves TranspPrenom unchanged.
                if (unTransporteur.Entreprise.Description.TypeEntreprise == TypeDenomination.PP)
                {
                    this.CurrentItem.TranspNom = unTransporteur.Entreprise.Description.Nom;
                    this.CurrentItem.TranspPrenom = unTransporteur.Entreprise.Description.Prenom;
                }
                else
                {
                    this.CurrentItem.TranspNom = unTransporteur.Entreprise.Description.Denomination;
                }

                // Names longer than TITRE_MOUVEMENT_NOM_TRANSPORTEUR_TAILLE are cut to that many
                // leading characters.
                if (!String.IsNullOrEmpty(this.CurrentItem.TranspNom) && this.CurrentItem.TranspNom.Length > GestionComCst.TailleDonnees.TITRE_MOUVEMENT_NOM_TRANSPORTEUR_TAILLE)
                {
                    this.CurrentItem.TranspNom = this.CurrentItem.TranspNom.Substring(0, GestionComCst.TailleDonnees.TITRE_MOUVEMENT_NOM_TRANSPORTEUR_TAILLE);
                }

                // A missing title sets TranspTitreId to Guid.Empty, so a title left by a previous
                // transporter does not remain.
                if (!GuidHelper.IsNullOrEmpty(unTransporteur.Entreprise.Description.Titre))
                {
                    this.CurrentItem.TranspTitreId = unTransporteur.Entreprise.Description.Titre.Value;
                }
                else
                {
                    this.CurrentItem.TranspTitreId = Guid.Empty;
                }

                // The head-office address and intra-EU VAT number of the transporter overwrite the
                // transport fields.
                this.CurrentItem.TranspAdresse.BeginEdit();
                this.CurrentItem.TranspAdresse.Ville = unTransporteur.Entreprise.Description.AdresseSiegeSocial.Commune;
                this.CurrentItem.TranspAdresse.Libelle = unTransporteur.Entreprise.Description.AdresseSiegeSocial.LibelleAdresse;
                this.CurrentItem.TranspAdresse.CodePostal = unTransporteur.Entreprise.Description.AdresseSiegeSocial.CodePostal;
                this.CurrentItem.TranspAdresse.Pays = unTransporteur.Entreprise.Description.AdresseSiegeSocial.Pays;
                this.CurrentItem.TranspNumTVA = unTransporteur.Entreprise.NrTvaIntracommunautaire;

                string cpCityIdRennseigne = null;

                // Two lookups match the address with the reference city data: one by city name,
                // kept for VilleCityId, and one by postal code, applied at once to CPCityId. A
                // failed or empty lookup leaves the matching id unchanged.
                BusinessResult<Lanlavik.Progiciel.Data.PostalAddress.City> city = this.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCity(new Lanlavik.Progiciel.Data.PostalAddress.LocationFilter() { City = this.CurrentItem.TranspAdresse.Ville });
                if (CheckBusinessResult(city) && city.Value != null)
                {
                    cpCityIdRennseigne = city.Value.Id;
                }

                city = this.InstanceFor<CFGIPAdresseDataProvider>(CFGIPAdresseDataProvider.AppDescription).GetCity(new Lanlavik.Progiciel.Data.PostalAddress.LocationFilter() { PostalCode = this.CurrentItem.TranspAdresse.CodePostal });
                if (CheckBusinessResult(city) && city.Value != null)
                {
                    CurrentItem.TranspAdresse.CPCityId = city.Value.Id;
                }

                if (cpCityIdRennseigne != null)
                { 
                    // Il faut le faire après sinon il y a des problématique avec le l'autocomplete qui tente de filtre avec le cp
                    CurrentItem.TranspAdresse.VilleCityId = cpCityIdRennseigne;
                }
            }
        }

        /// <summary>
        /// Commande d'ouverture de la liste des transporteurs.
        /// </summary>
        public ViewCommand OuvrirListeTransporteurCommand
        {
            get
            {
                // Each command property returns the ViewCommand registered in its static
                // ViewCommandProperty at the end of the class; the static Execute handlers only
                // forward to the module instance given as e.EntityView.
                return this.GetValue(OuvrirListeTransporteurCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété OuvrirListeTransporteurCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void OuvrirListeTransporteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            e.EntityView.OuvrirListeTransporteur();
        }

        /// <summary>
        /// Commande d'impression du titre de mouvement.
        /// </summary>
        public ViewCommand ImprimerVersCommand
        {
            get
            {
                return this.GetValue(ImprimerVersCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété ImprimerVersCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void ImprimerVersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            e.EntityView.ImprimerVers();
        }

        /// <summary>
        /// Commande d'impression de la liste des titres de mouvement.
        /// </summary>
        public ViewCommand ImprimerListeVersCommand
        {
            get
            {
                return this.GetValue(ImprimerListeVersCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété ImprimerListeVersCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void ImprimerListeVersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            e.EntityView.ImprimerListeVers();
        }

        /// <summary>
        /// Commande d'ouverture de la liste des documents.
        /// </summary>
        public ViewCommand OuvrirListeDocumentCommand
        {
            get
            {
                return this.GetValue(OuvrirListeDocumentCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété OuvrirListeDocumentCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void OuvrirListeDocumentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            e.EntityView.OuvrirListeDocument();
        }

        /// <summary>
        /// Commande de recalcul du volume du titre de mouvement.
        /// </summary>
        public ViewCommand RecalculVolumeCommand
        {
            get
            {
                return this.GetValue(RecalculVolumeCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété RecalculVolumeCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void RecalculVolumeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            // Totals are reset and summed over the detail lines: Volume adds each line's volume,
            // and VolAlcPur adds StockRules.ConvVolumeVersVolAlcPur of each line's volume and
            // degree.
            e.EntityView.CurrentItem.Volume = 0;
            e.EntityView.CurrentItem.VolAlcPur = 0;
            decimal somVolAlcPur = 0;
            foreach (TitreMouvementDetailView unDetailView in e.EntityView.CurrentItem.Details)
            {
                // Convert.ToDecimal of a null object gives 0, so lines without a volume add
                // nothing; the pure-alcohol conversion uses GetValueOrDefault for the same effect.
                e.EntityView.CurrentItem.Volume += Convert.ToDecimal(unDetailView.Volume, CultureInfo.InvariantCulture);
                somVolAlcPur += StockRules.ConvVolumeVersVolAlcPur(unDetailView.Volume.GetValueOrDefault(), unDetailView.Degre);
            }

            e.EntityView.CurrentItem.VolAlcPur = somVolAlcPur;
        }

        /// <summary>
        /// Commande de renseignement du numéro de titre de mouvement.
        /// </summary>
        public ViewCommand RenseignerNrTitreMvtCommand
        {
            get
            {
                return this.GetValue(RenseignerNrTitreMvtCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété RenseignerNrTitreMvtCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void RenseignerNrTitreMvtCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            // Unlike RenseignerCompteurTitreMouvementSiPossible used before saving and printing,
            // this command fills the counter number directly, passing false.
            e.EntityView.CurrentItem.RenseignerCompteurTitreMouvement(false);
        }

        /// <summary>
        /// Commande de création du fichier DTI+ ou d'envoi vers Concerto.
        /// </summary>
        [DependOn("EstTitreCompatibleAvecParamGamma")]
        [DependOn("CurrentItem.EstDocumentAchat")]
        public ViewCommand CreerFichierDTIPlusCommand
        {
            get
            {
                // Its DependOn attributes re-evaluate the command whenever the compatibility with
                // the Gamma parameters or the purchase-document flag changes.
                return GetValue(CreerFichierDTIPlusCommandProperty);
            }
        }

        /// <summary>
        /// Gestion de l'événement CanExecute de la propriété CreerFichierDTIPlusCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void CreerFichierDTIPlusCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieTitreMouvementModule> e)
        {
            // Enabled only with DTI+/EDI or Concerto parameters, a current item, and an entry type
            // accepted by EstTitreCompatibleAvecParamGamma; Concerto additionally refuses purchase
            // documents.
            e.CanExecute = (e.EntityView.EstParametrageGammaDTIPlus || e.EntityView.EstParametrageConcerto) && e.EntityView.CurrentItem != null && e.EntityView.EstTitreCompatibleAvecParamGamma;

            if (e.CanExecute && e.EntityView.EstParametrageConcerto && e.EntityView.CurrentItem.EstDocumentAchat)
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Gestion de l'événement Execute de la propriété CreerFichierDTIPlusCommandProperty.
        /// </summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void CreerFichierDTIPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            // Runs only when the default save succeeds and the user holds the DTI export right.
            // All violations are gathered in resultCreationFichier and shown once at the end.
            if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView) && DroitsRules.PossedeDroit(IdentifiantsFonctionnalites.Expedition.ComptaMatTitreMouvementExportDTI))
            {
                BusinessResult resultCreationFichier = new BusinessResult();

                // A destination type is always required. Without Concerto, a registration number
                // is required only once a transport unit is given; with Concerto both the
                // transport unit and the registration number are required.
                if (String.IsNullOrEmpty(e.EntityView.CurrentItem.TypeDestination))
                {
                    resultCreationFichier.EntitiesRef[e.EntityView.CurrentItem.Entity].PropertiesRef[TitreMouvementView.TypeDestinationProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.TypeDestObligatoire, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.TitreMouvement.TypeDestObligatoire);
                }

                if (!e.EntityView.EstParametrageConcerto)
                {
                    if (!String.IsNullOrEmpty(e.EntityView.CurrentItem.UniteTransport) && String.IsNullOrEmpty(e.EntityView.CurrentItem.NumImmatriculation))
                    {
                        resultCreationFichier.EntitiesRef[e.EntityView.CurrentItem.Entity].PropertiesRef[TitreMouvementView.NumImmatriculationProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.NumImmatObligatoire, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.TitreMouvement.NumImmatObligatoire);
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(e.EntityView.CurrentItem.UniteTransport))
                    {
                        resultCreationFichier.EntitiesRef[e.EntityView.CurrentItem.Entity].PropertiesRef[TitreMouvementView.UniteTransportProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.UniteTransportObligatoire, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.TitreMouvement.UniteTransportObligatoire);
                    }

                    if (String.IsNullOrEmpty(e.EntityView.CurrentItem.NumImmatriculation))
                    {
                        resultCreationFichier.EntitiesRef[e.EntityView.CurrentItem.Entity].PropertiesRef[TitreMouvementView.NumImmatriculationProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.TitreMouvement.ImmatriculationObligatoire, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.TitreMouvement.ImmatriculationObligatoire);
                    }
                }

                // The Concerto and DTI paths run only for the French application with no violation
                // so far; otherwise, for the Spanish application with a clean result, the IIEE
                // file is produced instead.
                if (resultCreationFichier.IsSuccess && InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    if (e.EntityView.EstParametrageConcerto)
                    {
                        BusinessResult result;
                        // A missing Concerto parameter set is a violation. The fiscal warehouse's
                        // company is loaded when only its id is known, because its dossier code
                        // names the prepared file.
                        ParamConcerto paramConcerto = ServiceProviderHelper<IParamConcertoService>.Instance.Charger(out result);
                        resultCreationFichier.Merge(result);

                        if (resultCreationFichier.IsSuccess && paramConcerto == null)
                        {
                            resultCreationFichier.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ParamConcertoInexistant, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.Concerto.ParamConcertoInexistant);
                        }

                        if (resultCreationFichier.IsSuccess && !GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.EntrepotFiscalUtilise.SocieteId) && e.EntityView.CurrentItem.EntrepotFiscalUtilise.Societe == null)
                        {
                            e.EntityView.CurrentItem.EntrepotFiscalUtilise.Societe = e.EntityView.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(e.EntityView.CurrentItem.EntrepotFiscalUtilise.SocieteId, out result);
                            e.EntityView.CheckBusinessResult(result);
                        }

                        SigneurMareva signeurMareva = null;
                        if (resultCreationFichier.IsSuccess)
                        {
                            // A signer is created only when a certificate is configured; without
                            // one, or when no signing certificate is obtained, a violation stops
                            // the send.
                            if (!string.IsNullOrEmpty(paramConcerto.Certificat))
                            {
                                signeurMareva = new SigneurMareva(paramConcerto.Certificat);
                            }

                            if (signeurMareva == null || signeurMareva.CertificatSignature == null)
                            {
                                resultCreationFichier.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ObtentionCertificat, BusinessViolationLevel.IsError, BusinessErrorResGestionCom.Concerto.ObtentionCertificat);
                            }
                        }

                        if (resultCreationFichier.IsSuccess)
                        {
                            try
                            {
                                // The wait status brackets the whole send and is cleared in the
                                // finally block even when a step throws.
                                Wait.EnableWaitStatus();
                                DcaConcerto dcaConcerto = TitreMouvementGammaUIService.CreerDcaConcerto(e.EntityView.CurrentItem, paramConcerto, resultCreationFichier);

                                string nomFichierCreer;
                                byte[] fichierGenere;

                                // Preparation overwrites resultCreationFichier through its out
                                // argument and yields the file name and bytes. The bytes are
                                // signed, and the original bytes and the signature are both sent;
                                // the web service is chosen by ParamGamma.EstConcertoCognac.
                                if (resultCreationFichier.IsSuccess && dcaConcerto != null && ServiceProviderHelper<IConcertoService>.Instance.PreparerEnvoiVersConcerto(dcaConcerto, e.EntityView.CurrentItem.EntrepotFiscalUtilise.Societe.Dossier.Code, out nomFichierCreer, out fichierGenere, out resultCreationFichier) && resultCreationFichier.IsSuccess)
                                {
                                    System.IO.Stream signature = signeurMareva.Signer(fichierGenere);
                                    if (signature != null)
                                    {
                                        byte[] xmlSigne = StreamHelper.StreamToByteArray(signature);
                                        ConcertoWebServiceEnum webService = e.EntityView.ParamGamma.EstConcertoCognac ? ConcertoWebServiceEnum.Cognac : ConcertoWebServiceEnum.ChampagneNegociant;
                                        if (ServiceProviderHelper<IConcertoService>.Instance.EnvoyerXmlVersConcerto(nomFichierCreer, fichierGenere, xmlSigne, webService, out resultCreationFichier) && resultCreationFichier.IsSuccess)
                                        {
                                            DialogBox.ShowMessage("GestionCom.Documents.SaisieTitreMouvementForm.ConfirmEmissionConcerto", MessageBoxButton.OK, nomFichierCreer);

                                            string url = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.UrlConcertoCognac");
                                            // After a confirmed send the file name is shown; the
                                            // Concerto web page from the resources is opened only
                                            // for the Cognac service.
                                            if (e.EntityView.ParamGamma.EstConcertoCognac)
                                            {
                                                Process.Start(url);
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                Wait.DisableWaitStatus();
                            }
                        }
                    }
                    else
                    {
                        byte[] fichierGenere = null;

                        TypeMessageGamma typeMessageGamma;
                        // The movement type is compared case-sensitively: DAA gives MFR815, or
                        // MFR1004 when removal of ownership is flagged; every other type gives
                        // MFR815DSA, or MFR1004DSA with the same flag.
                        if (String.Equals(e.EntityView.CurrentItem.TypeTitreMvtId, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue(), StringComparison.Ordinal))
                        {
                            typeMessageGamma = TypeMessageGamma.MessageFR815;
                            if (e.EntityView.CurrentItem.EstEnlevementProprieteDTI)
                            {
                                typeMessageGamma = TypeMessageGamma.MessageMFR1004;
                            }
                        }
                        else
                        {
                            typeMessageGamma = TypeMessageGamma.MessageFR815DSA;
                            if (e.EntityView.CurrentItem.EstEnlevementProprieteDTI)
                            {
                                typeMessageGamma = TypeMessageGamma.MessageMFR1004DSA;
                            }
                        }

                        // Each message type is built by TitreMouvementGammaUIService and
                        // serialized by its own service, which also replaces resultCreationFichier
                        // through its out argument.
                        switch (typeMessageGamma)
                        {
                            case TypeMessageGamma.MessageFR815:
                                {
                                    // DG XML MFR815
                                    MFR815 messageMFR815 = TitreMouvementGammaUIService.CreerMFR815(e.EntityView.CurrentItem);
                                    fichierGenere = ServiceProviderHelper<IMFR815Services>.Instance.CreerFichierDTIPlus(messageMFR815, out resultCreationFichier);
                                    break;
                                }

                            case TypeMessageGamma.MessageFR815DSA:
                                {
                                    // DG XML MFR815DSA
                                    MFR815DSA messageMFR815DSA = TitreMouvementGammaUIService.CreerMFR815DSA(e.EntityView.CurrentItem);
                                    fichierGenere = ServiceProviderHelper<IMFR815DSAServices>.Instance.CreerFichierDTIPlus(messageMFR815DSA, out resultCreationFichier);
                                    break;
                                }

                            case TypeMessageGamma.MessageMFR1004:
                                {
                                    // DG XML MFR1004
                                    MFR1004 messageMFR1004 = TitreMouvementGammaUIService.CreerMFR1004(e.EntityView.CurrentItem);
                                    fichierGenere = ServiceProviderHelper<IMFR1004Services>.Instance.CreerFichierDTIPlus(messageMFR1004, out resultCreationFichier);
                                    break;
                                }

                            case TypeMessageGamma.MessageMFR1004DSA:
                                {
                                    // DG XML MFR1004DSA
                                    MFR1004DSA messageMFR1004DSA = TitreMouvementGammaUIService.CreerMFR1004DSA(e.EntityView.CurrentItem);
                                    fichierGenere = ServiceProviderHelper<IMFR1004DSAServices>.Instance.CreerFichierDTIPlus(messageMFR1004DSA, out resultCreationFichier);
                                    break;
                                }
                        }

                        // Only a successful, non-null serialization is written to disk and
                        // recorded for later deletion.
                        if (resultCreationFichier.IsSuccess && fichierGenere != null)
                        {
                            // Fichier DG XML MFR815 / MFR815DSA / MFR1004 / MFR1004DSA créé
                            e.EntityView.SauverFichierDTIGenere(fichierGenere);
                        }
                    }
                }
                else if (e.EntityView.CheckBusinessResult(resultCreationFichier) && InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                {
                    // Gamma Espagne
                    e.EntityView.GenererFichierIIEE();
                }

                // Shows whatever violations or errors were gathered, including those replaced by
                // the service calls.
                e.EntityView.CheckBusinessResult(resultCreationFichier);
            }
        }

        /// <summary>
        /// Méthode permettant de supprimer les fichiers DTI créés lors de la saisie courante (initialisation de la variable _listeFichierDTIGeneres)
        /// </summary>
        public bool SupprimerFichiersDTIGeneres()
        {
            // Deletes every file recorded during this entry. File.Delete does not fail for a file
            // that is already gone; on an IOException the list is not cleared, false is returned
            // and the error is reported.
            bool result = true;

            try
            {
                foreach (string nomFichier in _listeFichierDTIGeneres)
                {
                    System.IO.File.Delete(nomFichier);
                }

                _listeFichierDTIGeneres.Clear();
            }
            catch (System.IO.IOException)
            {
                result = false;
                this.CheckBusinessError(BusinessErrorKindsGestionCom.TitreMouvement.SuppressionFichierGammaDTIImpossible, BusinessErrorResGestionCom.TitreMouvement.SuppressionFichierGammaDTIImpossible);
            }

            return result;
        }

        /// <summary>
        /// Enregistre le fichier DTI généré dans le répertoire choisi
        /// </summary>
        private void SauverFichierDTIGenere(byte[] fichierGenere)
        {
            try
            {
                // The warehouse company is loaded when missing, because its dossier code is part
                // of the file name.
                if (!GuidHelper.IsNullOrEmpty(this.CurrentItem.EntrepotFiscalUtilise.SocieteId) && this.CurrentItem.EntrepotFiscalUtilise.Societe == null)
                {
                    BusinessResult result;
                    this.CurrentItem.EntrepotFiscalUtilise.Societe = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.CurrentItem.EntrepotFiscalUtilise.SocieteId, out result);
                    this.ThrowBusinessResult(result);
                }

                // The folder dialog opens on the stored DTI folder; cancelling writes nothing.
                string repertoirePath = ParamGammaInteropServiceProxy.Instance.DonnerRepertoireCreationDTI();
                string repDestinationChoisi;
                DialogResult dialogResult = UIFormProxy<SaisieRepDestinationDTIProxy>.Instance.SelectionnerRepertoire(repertoirePath, out repDestinationChoisi);
                if (dialogResult == DialogResult.OK)
                {
                    if (System.IO.Directory.Exists(repDestinationChoisi))
                    {
                        // Name pattern: "DTI_", dossier code, document number, the movement number
                        // when present, then removal time with ':' replaced by 'h'. For example
                        // code "D1", number "XY123", no movement number and time "14:05" give
                        // "DTI_D1_XY123_14h05"; with movement number "T9" it becomes
                        // "DTI_D1_XY123_T9_14h05". Slashes and backslashes are then removed.
                        string nomFichier = "DTI_" + this.CurrentItem.EntrepotFiscalUtilise.Societe.Dossier.Code + "_"
                                    + this.CurrentItem.NrDocument + "_"
                                    + (!string.IsNullOrEmpty(this.CurrentItem.NrTitreMvt) ? this.CurrentItem.NrTitreMvt + "_" : "")
                                    + this.CurrentItem.HeureEnlev.Replace(":", "h");
                        nomFichier = nomFichier.Replace("/", "");
                        nomFichier = nomFichier.Replace("\\", "");

                        // The folder and file name are joined by plain concatenation, with no
                        // separator added.
                        string cheminfichier = repDestinationChoisi + nomFichier + ".xml";

                        // FileMode.Create replaces a file of the same name, so saving twice at the
                        // same minute overwrites the earlier file.
                        System.IO.FileStream fichier = new System.IO.FileStream(cheminfichier, System.IO.FileMode.Create);

                        fichier.Write(fichierGenere, 0, fichierGenere.Length);

                        fichier.Close();

                        // The path is recorded for SupprimerFichiersDTIGeneres, copied to the
                        // clipboard and shown, and the page from the resources is opened.
                        _listeFichierDTIGeneres.Add(cheminfichier);

                        DialogBox.ShowMessage("GestionCom.Documents.SaisieTitreMouvementForm.ConfirmCreationFichierDTI", MessageBoxButton.OK, cheminfichier);
                        ClipboardCopyHelper.SetText(cheminfichier);
                        System.Diagnostics.Process.Start(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.UrlProDouane"));

                        // A folder different from the stored one, ignoring case, becomes the new
                        // stored folder.
                        if (!String.Equals(repDestinationChoisi, repertoirePath, StringComparison.OrdinalIgnoreCase))
                        {
                            ParamGammaInteropServiceProxy.Instance.SauverRepertoireCreationDTI(repDestinationChoisi);
                        }
                    }
                    else
                    {
                        DialogBox.ShowMessage("GestionCom.Documents.Erreur.TitreMouvement.RepertoireInexistant", MessageBoxButton.OK);
                        // A folder that does not exist shows a message and reopens the dialog by
                        // calling this method again, until a valid folder is chosen or the dialog
                        // is cancelled.
                        SauverFichierDTIGenere(fichierGenere);
                    }
                }
            }
            catch (System.IO.IOException)
            {
                // An IOException while writing reports the generation error instead of
                // propagating.
                this.CheckBusinessError(BusinessErrorKindsGestionCom.TitreMouvement.GenerationFichierGammaDTIImpossible, BusinessErrorResGestionCom.TitreMouvement.GenerationFichierGammaDTIImpossible);
            }
        }

        /// <summary>
        /// Paramètre Gamma
        /// </summary>
        private ParamGamma _paramGamma;

        /// <summary>
        /// Récupère le paramètre Gamma.
        /// </summary>
        public ParamGamma ParamGamma
        {
            get
            {
                // Lazily loads the Gamma parameters once and caches them; a null result is not
                // cached, so the load is attempted again on the next access.
                if (_paramGamma == null)
                {
                    BusinessResult result;
                    _paramGamma = ParamGammaInteropServiceProxy.Instance.ChargerParamGamma(out result);
                    CheckBusinessResult(result);
                }

                return _paramGamma;
            }
        }

        /// <summary>
        /// Valeur identifiant si le paramétrage Gamma est en EDI
        /// </summary>
        public bool EstParametrageGammaEDI
        {
            // EDI mode alone; EstParametrageGammaDTIPlus below is true for DTI or EDI, so every
            // EDI setup also counts as DTI+.
            get { return ParamGamma != null && ParamGamma.ModeEDI; }
        }

        /// <summary>
        /// Valeur identifiant si le paramétrage Gamma est en EDI ou DTI+
        /// </summary>
        public bool EstParametrageGammaDTIPlus
        {
            get { return ParamGamma != null && (ParamGamma.ModeDTI || ParamGamma.ModeEDI); }
        }

        /// <summary>
        /// Valeur identifiant si le paramétrage Gamma est en Concerto
        /// </summary>
        public bool EstParametrageConcerto
        {
            // Concerto mode; it changes the export command, the validation rules and the labels of
            // the tab, group and button.
            get { return ParamGamma != null && ParamGamma.ModeConcerto; }
        }

        /// <summary>
        /// Valeur identifiant si le titre de mouvement est compatible
        /// </summary>
        public bool EstTitreCompatibleAvecParamGamma
        {
            get
            {
                // Requires a current item and an EDI, DTI+ or Concerto setup. The entry is then
                // accepted when its kind is enabled in the parameters (DSA, national DAA,
                // intra-community DAA), while an exempt DSA is accepted without a parameter flag.
                if (this.CurrentItem != null && (EstParametrageGammaEDI || EstParametrageGammaDTIPlus || EstParametrageConcerto))
                {
                    if ((this.CurrentItem.EstDSA && ParamGamma.GestDSA) ||
                        (this.CurrentItem.EstDAANational && ParamGamma.GestDAANationaux) ||
                        (this.CurrentItem.EstDAAIntraCommunautaire && ParamGamma.GestDAAIntraCom) ||
                        (this.CurrentItem.EstDSAExo))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Valeur identifiant si les paramétrages Gamma sont visible
        /// </summary>
        public Visibility VisibiliteOngletGamma
        {
            // The Gamma tab is shown for the French or Spanish application only.
            get { return this.BoolToVisibility(InfosAppliUIContext.DefaultContext.EstAppliFrance || InfosAppliUIContext.DefaultContext.EstAppliEspagne); }
        }

        /// <summary>
        /// Retourne le libellé du bouton en fonction du paramétrage Gamma de la société (Concert qvs DTI+)
        /// </summary>
        public string LibelleBoutonCreerFichierDTIPlus
        {
            get
            {
                // The button label follows the same choice as the tab and group labels: the
                // Concerto text with Concerto parameters, the DTI text otherwise.
                if (EstParametrageConcerto)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.BoutonEnvoyerVersConcerto");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.BoutonCreerFichierDTI");
                }
            }
        }

        /// <summary>
        /// Retourne le libellé de l'onglet Gamma en fonction du paramétrage Gamma de la société (Gamma qvs Concerto)
        /// </summary>
        public string LibelleOngletGamma
        {
            get
            {
                if (EstParametrageConcerto)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Concerto");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Gamma");
                }
            }
        }

        /// <summary>
        /// Retourne le libellé du groupe Gamma en fonction du paramétrage Gamma de la société (Gamma qvs Concerto)
        /// </summary>
        public string LibelleGroupeDTIPlus
        {
            get
            {
                if (EstParametrageConcerto)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.Concerto");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieTitreMouvementForm.DTIPlus");
                }
            }
        }

        /// <summary>
        /// Génération du fichier IIEE en espagne
        /// </summary>
        private void GenererFichierIIEE()
        {
            // Fills the counter, saves, and stops if that fails. A warehouse with parameters but
            // no IIEE code gets an error; a warehouse without parameters skips the check. The text
            // file is produced only when no error was found, and the result is shown in every
            // case.
            this.CurrentItem.RenseignerCompteurTitreMouvementSiPossible();

            this.Manager.SaveExecutedDefault(this);
            if (this.GetCurrentBusinessResult().IsSuccess)
            {
                BusinessResult result = new BusinessResult();

                if (this.CurrentItem.EntrepotFiscalUtilise.ParamEntrFiscId.HasValue)
                {
                    ParamEntrFisc paramEntrFisc = this.InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription).DonnerElement(this.CurrentItem.EntrepotFiscalUtilise.ParamEntrFiscId.Value, out result);

                    if (result.IsSuccess && paramEntrFisc != null)
                    {
                        if (string.IsNullOrEmpty(paramEntrFisc.CodeIIEE))
                        {
                            result.AddError(BusinessErrorKindsGestionCom.TitreMouvement.CodeIIEEManquant, BusinessErrorResGestionCom.TitreMouvement.CodeIIEEManquant);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    this.ImprimerTitreMouvement();
                }

                this.CheckBusinessResult(result);
            }
        }

        /// <summary>
        /// Méthode pour imprimer mais en spécifiant le nom du fichier.
        /// </summary>
        private void ImprimerTitreMouvement()
        {
            // An empty path, from a cancelled folder dialog, means nothing is printed and no
            // message appears.
            string nomFichier = this.ChoixRepertoire();

            if (!string.IsNullOrEmpty(nomFichier))
            {
                // J'envoi tous ce qui m'a été demandé:
                InfosTitreMvtInterop infosTitre = new InfosTitreMvtInterop();
                TitreMouvementInterop titreInterop = new TitreMouvementInterop();
                AdresseInterop adrLieuLivrInterop = new AdresseInterop();
                AdresseInterop adrTranspInterop = new AdresseInterop();
                AdresseInterop adrDestinataireInterop = new AdresseInterop();

                titreInterop.Id = this.CurrentItem.Id;
                infosTitre.TypeTitreMvtId = this.CurrentItem.TypeTitreMvtId;
                infosTitre.EntrFiscId = this.CurrentItem.EntrFiscId;

                adrLieuLivrInterop.Cp = this.CurrentItem.LieuLivrAdresse.CodePostal;
                adrLieuLivrInterop.Libelle = this.CurrentItem.LieuLivrAdresse.Libelle;
                adrLieuLivrInterop.Commune = this.CurrentItem.LieuLivrAdresse.Ville;
                adrLieuLivrInterop.Pays = this.CurrentItem.LieuLivrAdresse.Pays;
                adrLieuLivrInterop.Nom = this.CurrentItem.LieuLivrNom;
                adrLieuLivrInterop.Prenom = this.CurrentItem.LieuLivrPrenom;
                adrLieuLivrInterop.Titre = this.CurrentItem.LieuLivrTitre;
                titreInterop.LieuLivrAdresse = adrLieuLivrInterop;

                adrDestinataireInterop.Cp = this.CurrentItem.DestAdresse.CodePostal;
                adrDestinataireInterop.Libelle = this.CurrentItem.DestAdresse.Libelle;
                adrDestinataireInterop.Commune = this.CurrentItem.DestAdresse.Ville;
                adrDestinataireInterop.Pays = this.CurrentItem.DestAdresse.Pays;
                adrDestinataireInterop.Nom = this.CurrentItem.DestNom;
                adrDestinataireInterop.Prenom = this.CurrentItem.DestPrenom;
                adrDestinataireInterop.Titre = this.CurrentItem.DestTitre;
                titreInterop.DestAdresse = adrDestinataireInterop;

                adrTranspInterop.Cp = this.CurrentItem.TranspAdresse.CodePostal;
                adrTranspInterop.Libelle = this.CurrentItem.TranspAdresse.Libelle;
                adrTranspInterop.Commune = this.CurrentItem.TranspAdresse.Ville;
                adrTranspInterop.Pays = this.CurrentItem.TranspAdresse.Pays;
                adrTranspInterop.Nom = this.CurrentItem.TranspNom;
                adrTranspInterop.Prenom = this.CurrentItem.TranspPrenom;
                adrTranspInterop.Titre = this.CurrentItem.TranspTitre;
                titreInterop.TranspAdresse = adrTranspInterop;

                titreInterop.TypeTitreMvtId = this.CurrentItem.TypeTitreMvtId;
                titreInterop.DtEnlev = this.CurrentItem.DtEnlev;

                titreInterop.LieuDeDestination = this.CurrentItem.LieuDeDestination;
                titreInterop.LieuDExpedition = this.CurrentItem.LieuDExpedition;
                titreInterop.LieuDeDestinationVia = this.CurrentItem.LieuDeDestinationVia; // BH: 10634 Affichage du pays des lieux de destination vides BH: 11040

                titreInterop.NumImmatriculation = this.CurrentItem.NumImmatriculation;
                titreInterop.MoyenTransp = this.CurrentItem.MoyenTransp;
                titreInterop.DureeTransp = this.CurrentItem.DureeTransp;

                titreInterop.Volume = this.CurrentItem.Volume;
                titreInterop.VolAlcPur = this.CurrentItem.VolAlcPur;

                if (this.CurrentItem.RepreFiscId.HasValue)
                {
                    titreInterop.RepreFisc = this.CurrentItem.RepreFiscId.Value;
                }

                titreInterop.DestNumTVA = this.CurrentItem.DestNumTVA;
                titreInterop.TranspNumTVA = this.CurrentItem.TranspNumTVA;

                titreInterop.DtApurement = this.CurrentItem.DtApurement;
                titreInterop.LieuLivrNumAccise = this.CurrentItem.LieuLivrNumAccise;
                titreInterop.LieuLivrNumTVA = this.CurrentItem.LieuLivrNumTVA;
                titreInterop.TypeGarant = this.CurrentItem.TypeGarant;

                if (!StringHelper.IsNullOrEmpty(this.CurrentItem.TypeDestination))
                {
                    titreInterop.TypeDestination = Convert.ToInt32(this.CurrentItem.TypeDestination, CultureInfo.InvariantCulture);
                }

                titreInterop.ModeTransport = this.CurrentItem.ModeTransport;
                titreInterop.OrganTransport = this.CurrentItem.OrganTransport;

                if (!StringHelper.IsNullOrEmpty(this.CurrentItem.UniteTransport))
                {
                    titreInterop.UniteTransport = Convert.ToInt32(this.CurrentItem.UniteTransport, CultureInfo.InvariantCulture);
                }

                BusinessResult resultChargement;

                // Same document reload and company code as in ImprimerVers; the text file path is
                // passed through FichierTxtEsp so printing produces the file at that location.
                infosTitre.DocumentInterop = DocumentTransformation.DocumentVersDocumentInterop(ServiceProviderHelper<ITitreMouvementService>.Instance.DonnerDocumentSuivantTitreMvt(this.CurrentItem.Id, out resultChargement));

                this.CheckBusinessResult(resultChargement);
                infosTitre.DocumentInterop.SocieteCode = ExceptionHelper.CheckNullRef(this.InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(infosTitre.DocumentInterop.SocieteId, out resultChargement), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.Societe, CultureInfo.CurrentUICulture)).Dossier.Code;
                this.ThrowBusinessResult(resultChargement);
                infosTitre.DocumentInterop.SocieteDestinationId = Guid.Empty;

                infosTitre.TitreMouvementInterop = titreInterop;

                infosTitre.FichierTxtEsp = nomFichier;

                if (infosTitre.DocumentInterop != null)
                {
                    // On charge la vue qui sera associé a l'impression.
                    TitreMouvementInteropServiceProxy.Instance.ImprimerTitreMouvement(infosTitre);
                }

                // Affichage du message sur le chemin du fichier créé (BH: 18249)
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.TitreMouvement.ConfirmCreationImpotsSpeciaux), MessageBoxButton.OK, nomFichier);
            }
        }

        /// <summary>
        /// Fonction permettant de recuperer le chemin d'acces du fichier txt et la repertoire de sortie dans un objetDataRow.
        /// </summary>
        /// <returns>Chemin d'accés au fichier txt pour Gamma ESP.</returns>
        private string ChoixRepertoire()
        {
            string cheminFichierTxt = "";

            // The warehouse company is loaded when only its id is known, as in
            // SauverFichierDTIGenere.
            if (!GuidHelper.IsNullOrEmpty(this.CurrentItem.EntrepotFiscalUtilise.SocieteId) && this.CurrentItem.EntrepotFiscalUtilise.Societe == null)
            {
                BusinessResult result;
                this.CurrentItem.EntrepotFiscalUtilise.Societe = this.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(this.CurrentItem.EntrepotFiscalUtilise.SocieteId, out result);
                this.CheckBusinessResult(result);
            }

            string repertoirePath = ParamGammaInteropServiceProxy.Instance.DonnerRepertoireCreationDTI();
            string repDestinationChoisi;
            DialogResult dialogResult = UIFormProxy<SaisieRepDestinationDTIProxy>.Instance.SelectionnerRepertoire(repertoirePath, out repDestinationChoisi);
            if (dialogResult == DialogResult.OK)
            {
                if (System.IO.Directory.Exists(repDestinationChoisi))
                {
                    string codeIIEE = "";
                    // The IIEE code comes from the warehouse parameters; it stays empty when there
                    // are no parameters or the load fails.
                    if (this.CurrentItem.EntrepotFiscalUtilise.ParamEntrFiscId.HasValue)
                    {
                        ParamEntrFisc paramEntrFisc = this.InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription).DonnerElement(this.CurrentItem.EntrepotFiscalUtilise.ParamEntrFiscId.Value, out BusinessResult resultParamEntrFisc);
                        if (this.CheckBusinessResult(resultParamEntrFisc) && paramEntrFisc != null)
                        {
                          codeIIEE = paramEntrFisc.CodeIIEE;
                        }
                    }

                    // Name: IIEE code, document number without its first two characters, date as
                    // yyyyMMdd, then time as HHmmss. For example code "C1" and number "XY123" give
                    // "C1123" followed by eight date digits and six time digits. Slashes and
                    // backslashes are then removed.
                    string nomFichier = codeIIEE
                                    + this.CurrentItem.NrDocument.Substring(2)
                                    + DateTime.Now.ToString("yyyyMMdd")
                                    + DateTime.Now.ToString("HHmmss");
                    nomFichier = nomFichier.Replace("/", "");
                    nomFichier = nomFichier.Replace("\\", "");

                    // The folder and name are joined by plain concatenation with a ".txt"
                    // extension, and a different folder becomes the new stored folder.
                    cheminFichierTxt = repDestinationChoisi + nomFichier + ".txt";

                    if (!String.Equals(repDestinationChoisi, repertoirePath, StringComparison.OrdinalIgnoreCase))
                    {
                        ParamGammaInteropServiceProxy.Instance.SauverRepertoireCreationDTI(repDestinationChoisi);
                    }
                }
                else
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.TitreMouvement.RepertoireInexistant), MessageBoxButton.OK);
                    // A non-existent folder shows a message and asks again recursively; cancelling
                    // at any point returns the empty string.
                    cheminFichierTxt = this.ChoixRepertoire();
                }
            }

            return cheminFichierTxt;
        }

        /// <summary>Commande d'ouverture de l'aide contextuelle QuestionsReponses.</summary>
        public ViewCommand QuestionsReponsesCommand
        {
            get
            {
                return GetValue(QuestionsReponsesCommandProperty);
            }
        }
        /// <summary>Évènement Execute de la propriété QuestionsReponsesCommand.</summary>
        /// <param name="sender">Le contrôle déclenchant l'événement.</param>
        /// <param name="e">Les arguments de l'événement.</param>
        private static void QuestionsReponsesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTitreMouvementModule> e)
        {
            // Opens the questions-and-answers help page for the movement document screen.
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.QuestionsReponses.TitreMouvement);
        }
        /// <summary>Visibilité du bouton QuestionsReponses.</summary>
        public static Visibility QuestionsReponsesVisibilite
        {
            get
            {
                // The help button is visible only for the French application and collapsed for all
                // others.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    // Pour le moment visible uniquement en France.
                    return Visibility.Visible;
                }
                else
                {
                    // Pour le reste des applis la visibilité est false.
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Descripteur de la propriété OuvertEnModale.
        /// </summary>
        public static readonly ViewValueProperty<TitreMouvement, TitreMouvementView, bool> OuvertEnModaleProperty =
            new ViewValueProperty<TitreMouvement, TitreMouvementView, bool>("OuvertEnModale");

        /// <summary>
        /// Propriette définissant le bool ouvert depuis Exepedition
        /// </summary>
        public static readonly ViewValueProperty<SaisieTitreMouvementModule, bool> EstOuvertDepuisExpeditionProperty =
            new ViewValueProperty<SaisieTitreMouvementModule, bool>("EstOuvertDepuisExpedition");

        /// <summary>Commande permettant d'ouvrir la liste des transporteurs</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> OuvrirListeTransporteurCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("OuvrirListeTransporteurCommand", OuvrirListeTransporteurCommandProperty_Execute);

        /// <summary>Commande permettant d'imprimer le titre de mouvement</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> ImprimerVersCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("ImprimerVersCommand", ImprimerVersCommandProperty_Execute);

        /// <summary>Commande permettant d'imprimer la liste des titres de mouvement</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> ImprimerListeVersCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("ImprimerListeVersCommand", ImprimerListeVersCommandProperty_Execute);

        /// <summary>Commande permettant d'ouvrir la liste des documents</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> OuvrirListeDocumentCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("OuvrirListeDocumentCommand", OuvrirListeDocumentCommandProperty_Execute);

        /// <summary>Commande permettant de re-calculer le volume du titre de mouvement et le volalc</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> RecalculVolumeCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("RecalculVolumeCommand", RecalculVolumeCommandProperty_Execute);

        /// <summary>Commande permettant de renseigner le prochain numéro de compteur de titre de mouvement</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> RenseignerNrTitreMvtCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("RenseignerNrTitreMvtCommand", RenseignerNrTitreMvtCommandProperty_Execute);

        /// <summary>Commande permettant de créer le fichier DTI+</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> CreerFichierDTIPlusCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("CreerFichierDTIPlusCommand", CreerFichierDTIPlusCommandProperty_Execute, CreerFichierDTIPlusCommandProperty_CanExecute);

        /// <summary>Commande de l'aide contextuelle QuestionsReponse.</summary>
        public static readonly ViewCommandProperty<SaisieTitreMouvementModule> QuestionsReponsesCommandProperty =
            new ViewCommandProperty<SaisieTitreMouvementModule>("QuestionsReponsesCommand", QuestionsReponsesCommandProperty_Execute);
    }
}
