/*
 * Runs the entry screen for a bottling stock movement held as a MisesBtUI item. It picks its
 * feature codes by whether the running software is the cellar variant. It declares the print
 * command, two "operation" commands and a packaging-choice dialog. The print and operation
 * commands first save the entry if needed, then work from the movement's Id: the print command
 * prints it, and the operation commands load the linked intervention and its contents. Those
 * contents are turned into parameters for an operation form, modal for one container and modeless
 * for several. The packaging dialog adds and removes detail lines under the LigneInsertionEnCours
 * flag, which is reset in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Compta;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Impressions;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ContenuListe = Lanlavik.GC.Cuverie.Inventaire.ContenuListe;
    public partial class SaisieMisesBtModule : SaisieMetierUIItemModule<MisesBtUI, MisesBtUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, INomencConsoView
    {
        private Guid _condiVracId;
        private bool _ligneInsertionEnCours;
        private MisesBtUI _misesBtOrdre;
        private MisesBtUI _misesBtIntervention;
        private Visibility _depotVisibiliteGlobale;
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;
        private Visibility _nomenclatureVisibiliteGlobale;
        public bool ParamGeneralMiseSaisieTireBouche;

        /// <summary>
        /// Static routed commands, assignable at run time; FormChoixCondi and
        /// FormChoixCondiCanExecute below are the execute and can-execute handlers shaped for such
        /// a command.
        /// </summary>
        public static RoutedCommand FormChoixCondiCommand;
        public static RoutedCommand HabillageMiseBtCommand;
        public static readonly ViewValueProperty<ItemOfEntity<MisesBtUI>, SaisieMisesBtModule, bool> MiseSaisieTireBoucheProperty;
        public static readonly ViewValueProperty<ItemOfEntity<MisesBtUI>, SaisieMisesBtModule, RightType> ModificationContenantsEtQuantitesRightTypeProperty;

        /// <summary>
        /// Each feature code comes from the GeneralCV set when the software is the cellar variant
        /// and from the Stocks set otherwise. The same switch is repeated for creation,
        /// modification, deletion and edition.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleConsultation : IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleConsultation; }
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleCreation : IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleCreation; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleModification : IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleModification; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleSuppression : IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleSuppression; }
        }

        public override string CodeFonctionnaliteedition
        {
            get { return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.GeneralCV.MvtStockMiseEnBouteilleEdition : IdentifiantsFonctionnalites.Stocks.MvtStockMiseEnBouteilleEdition; }
        }

        /// <summary>
        /// Gives 0 when no movement is loaded, otherwise the value of the movement's piece number.
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            get { return (CurrentItem.MiseBt == null) ? 0 : CurrentItem.MiseBt.NrPiece.Value; }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get { return StockCst.IEnteteMvtSaisie.MiseBouteilles; }
        }

        private GestionComDataProvider GestionComDataProvider { get { return InstanceFor<GestionComDataProvider>(DefaultDescription); } }

        #region Passage par ici plutot que par OnViewPropertyChanged
        /// <summary>
        /// While the window is closing, EnChargement is set to true before the base clear runs, so
        /// anything reacting during the clear sees the module as loading. Nothing here sets it
        /// back.
        /// </summary>
        protected override void BeginClearCancelEdit()
        {
            if (EnFermeture)
            {
                EnChargement = true;
            }
            base.BeginClearCancelEdit();
        }
        #endregion

        public bool EnFermeture { get; set; }

        public Lanlavik.Windows.Controls.Lookup lkProduitUtilise { get; set; }

        /// <summary>
        /// Window state carries the fixed window identifier and the movement's company; the company
        /// is null when there is no current item or no movement.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get 
            {
                return new EtatFenetre
                {
                    FenetreId = CommonCst.Fenetre.MvtStockMiseEnBouteille,
                    SocieteId = CurrentItem == null || CurrentItem.MiseBt == null ? (Guid?)null : CurrentItem.MiseBt.SocieteId,
                };
            }
        }

        /// <summary>
        /// Passes each new company value of the movement on to the window-state handling, cast to a
        /// nullable Guid.
        /// </summary>
        private void EtatFenetreSocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, Guid> e)
        {
            TraiterModifSocietePourEtatFenetre((Guid?)e.CurrentValue);
        }

        #region DataProviders

        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider { get { return InstanceFor<ParametreComptaMatDataProvider>(DefaultDescription); } }

        public ProduitDataProvider ProduitDataProvider { get { return InstanceFor<ProduitDataProvider>(DefaultDescription); } }

        public CommonDataProvider CommonDataProvider { get { return InstanceFor<CommonDataProvider>(DefaultDescription); } }

        public StockDataProvider StockDataProvider { get { return InstanceFor<StockDataProvider>(DefaultDescription); } }

        public TiersDataProvider TiersDataProvider { get { return InstanceFor<TiersDataProvider>(DefaultDescription); } }

        public InteropDataProvider InteropDataProvider { get { return InstanceFor<InteropDataProvider>(DefaultDescription); } }

        #endregion

        #region Commande Imprimer
        public static readonly ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule> ImprimerMisesBtCommandProperty = new ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule>(HandlerHelper.GetControlerName(() => new SaisieMisesBtModule().ImprimerMisesBtCommand), ImprimerCommandProperty_CanExecute, ImprimerMisesBtCommandProperty_Execute);
        public ViewCommand ImprimerMisesBtCommand { get { return GetValue(ImprimerMisesBtCommandProperty); } }

        /// <summary>
        /// Printing needs export access plus either a movement with a non-zero piece number or an
        /// edit state other than Adding. For example, a new entry still in Adding with piece number
        /// 0 stays disabled. It becomes printable once it holds a piece number or leaves Adding.
        /// </summary>
        private static void ImprimerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieMisesBtModule> e)
        {
            e.CanExecute = e.EntityView.EstImpressionExportAccessible
                && ((e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.MiseBt != null && e.EntityView.CurrentItem.MiseBt.NrPiece != 0) || e.EntityView.EditState != EditState.Adding);
        }

        /// <summary>
        /// Does nothing without the edition right. A pending entry is saved first, and a failed
        /// save stops the print, so the printed document always matches what is stored.
        /// </summary>
        private static void ImprimerMisesBtCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMisesBtModule> e)
        {
            if (Lanlavik.GC.Common.Droits.DroitsRules.PossedeDroit(e.EntityView.CodeFonctionnaliteedition))
            {
                bool enregistrerOk = true;
                if (e.EntityView.IsRecordable)
                {
                    enregistrerOk = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
                }

                if (enregistrerOk)
                {
                    // Loads the unique fields for the saved movement's Id. A failed result, or a
                    // null value, skips printing.
                    var champsUniquesBR = ServiceProviderHelper<IImpressionMisesBtService>.Instance.ChargerChampsUniques(e.EntityView.CurrentEntity.MiseBt.Id);
                    
                    if (e.EntityView.CheckBusinessResult(champsUniquesBR) && champsUniquesBR.Value != null)
                    {
                        // The print service is disposed as soon as the single print call returns;
                        // its result goes through CheckBusinessResult so errors are reported to
                        // the user.
                        using (var impressionService = new ImpressionMisesBt())
                        {
                            e.EntityView.CheckBusinessResult(impressionService.Imprimer(e.EntityView.CurrentEntity.MiseBt.Id, champsUniquesBR.Value));
                        }
                    }
                }
            }
        }

        #endregion

        #region Commande Operation sur origines

        public static readonly ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule> OperationSurOriginesCommandProperty = new ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule>(HandlerHelper.GetControlerName(() => new SaisieMisesBtModule().OperationSurOriginesCommand), octo => octo.CanExecuteDefault(), OperationSurOriginesCommandProperty_Execute);
        public ViewCommand OperationSurOriginesCommand { get { return GetValue(OperationSurOriginesCommandProperty); } }

        /// <summary>
        /// Saves the entry first; if the save is refused or fails, the command returns silently.
        /// </summary>
        private static void OperationSurOriginesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMisesBtModule> e)
        {
            // Si l'enregistrement n'est pas possible (par exemple quand un dépôt nécessaire n'a pas été saisi), on sensibilise pas la fonctionnalité
            if (!e.EntityView.EstEnregistrementPossible())
            {
                return;
            }

            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.MiseBt != null)
            {
                // Charger l'intervention d'origine pour transmettre les contenants du voyant OU (interop)
                BusinessResult businessResult = new BusinessResult();
                ParamSaisieInterventionUI paramUI = new ParamSaisieInterventionUI();

                List<ContenuListe> contenus;
                BusinessResult infosResult;
                // A single call loads the intervention tied to this movement together with all its
                // contents. The out list is reused below to find each origin's content without
                // further loading. The call's own result is merged into businessResult so one
                // check covers it.
                var interv = ServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(e.EntityView.CurrentItem.MiseBt.Id, InterventionInfosAChargerEnum.UpdateOptions | InterventionInfosAChargerEnum.Contenus, out contenus, out infosResult);
                businessResult.Merge(infosResult);

                // Aller chercher les contenus apres mvt de l'intervention d'origine dans la liste qu'on vient de récupérer, pour ne pas charger de contenus superflus (pour la perf)
                if (e.EntityView.CheckBusinessResult(businessResult) && interv != null && interv.MiseBt != null && !interv.MiseBt.Origines.IsNullOrEmpty())
                {
                    // Only origins with an after-movement content id are kept, and only when that
                    // id is found in the loaded list. An origin whose content is missing is
                    // skipped without a message.
                    foreach (var origine in interv.MiseBt.Origines)
                    {
                        if (!origine.ContenuApresMvtId.IsNullOrEmpty())
                        {
                            ContenuListe contenu = contenus.FirstOrDefault(lc => lc.Id.IsEqual(origine.ContenuApresMvtId));
                            if (contenu != null)
                            {
                                paramUI.Origines.Add(new ParamIntervDetailUI { ContenuListe = contenu });
                            }
                        }
                    }
                }
                // The operation date falls back to today when the movement has no date.
                paramUI.Dt = e.EntityView.CurrentItem.MiseBt.Dt.GetValueOrDefault(DateTime.Today);
                // Vérif si il a des contenants
                if (e.EntityView.CheckBusinessResult(businessResult) && !paramUI.Origines.IsNullOrEmpty())
                {
                        // One origin opens the simplified form as a modal dialog; two or more open
                        // the full form without blocking this screen.
                        if (paramUI.Origines.Count == 1)
                        {
                            UIFormProxy<SaisieOperationSimplifieeFormProxy>.Instance.ShowDialog(paramUI);
                        }
                        else
                        {
                            UIFormProxy<SaisieOperationFormProxy>.Instance.Show(paramUI);
                        }
                }
                else
                {
                    // The same "no container" warning covers both a failed load and an
                    // intervention that gives no usable origin.
                    Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.AucunContenant"), MessageBoxButton.OK);
                }
            }
            else
            {
                Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.AucunContenant"), MessageBoxButton.OK);
            }
        }
        #endregion

        #region Commande Operation sur destinations
        public static readonly ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule> OperationSurDestinationsCommandProperty = new ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule>(HandlerHelper.GetControlerName(() => new SaisieMisesBtModule().OperationSurDestinationsCommand), octo => octo.CanExecuteDefault(), OperationSurDestinationsCommandProperty_Execute);
        public ViewCommand OperationSurDestinationsCommand { get { return GetValue(OperationSurDestinationsCommandProperty); } }

        /// <summary>
        /// Mirrors the origins command but works on the intervention's destinations. Each failure
        /// or empty case returns without a warning.
        /// </summary>
        private static void OperationSurDestinationsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMisesBtModule> e)
        {
            // Si l'enregistrement n'est pas possible (par exemple quand un dépôt nécessaire n'a pas été saisi), on sensibilise pas la fonctionnalité
            if (!e.EntityView.EstEnregistrementPossible() || e.EntityView.CurrentItem == null || e.EntityView.CurrentItem.MiseBt == null)
            {
                return;
            }

            // Charger l'intervention d'origine pour transmettre les contenants du voyant OU (interop)
            BusinessResult businessResult = new BusinessResult();
            ParamSaisieInterventionUI paramUI = new ParamSaisieInterventionUI();
            paramUI.Dt = e.EntityView.CurrentItem.MiseBt.Dt.GetValueOrDefault(DateTime.Today);

            List<ContenuListe> contenus;
            BusinessResult infosResult;
            var interv = ServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(e.EntityView.CurrentItem.MiseBt.Id, InterventionInfosAChargerEnum.UpdateOptions | InterventionInfosAChargerEnum.Contenus, out contenus, out infosResult);
            businessResult.Merge(infosResult);

            if (!e.EntityView.CheckBusinessResult(businessResult) || interv == null || interv.MiseBt == null || interv.MiseBt.Destinations.IsNullOrEmpty())
            {
                return;
            }

            // Only destinations whose after-movement content is a Cuverie-type container are kept.
            // They are passed in the Origines list because the operation forms read their source
            // containers from there.
            foreach (var destination in interv.MiseBt.Destinations)
            {
                if (!destination.ContenuApresMvtId.IsNullOrEmpty())
                {
                    ContenuListe contenu = contenus.FirstOrDefault(lc => lc.Id.IsEqual(destination.ContenuApresMvtId));
                    if (contenu != null && contenu.ContenantListe != null
                        && contenu.ContenantListe.TypeContenant == TypeContenantEnum.Cuverie)
                    {
                        paramUI.Origines.Add(new ParamIntervDetailUI { ContenuListe = contenu });
                    }
                }
            }

            // Vérif si il a des contenants
            if (paramUI.Origines.IsNullOrEmpty())
            {
                return;
            }

            // As for origins: one container opens the modal simplified form, several open the
            // modeless full form.
            if (paramUI.Origines.Count == 1)
            {
                UIFormProxy<SaisieOperationSimplifieeFormProxy>.Instance.ShowDialog(paramUI);
            }
            else
            {
                UIFormProxy<SaisieOperationFormProxy>.Instance.Show(paramUI);
            }
        }
        #endregion

        #region Enregistrement possible

        /// <summary>
        /// True when there is a current item and it either has nothing to record or saves
        /// successfully. Calling it can therefore save the entry as a side effect.
        /// </summary>
        private bool EstEnregistrementPossible()
        {
            return CurrentItem != null && (!CurrentItem.IsRecordable || Manager.SaveExecutedDefault(this));
        }

        #endregion

        /// <summary>
        /// Edits still open on the current detail line and the current consumption line are
        /// committed first, so the lists sent to the dialog reflect them.
        /// </summary>
        public void FormChoixCondi(object sender, ExecutedRoutedEventArgs e)
        {
            if (CurrentItem.MiseBt.Details.CurrentItem != null && CurrentItem.MiseBt.Details.CurrentItem.IsEditing)
            {
                CurrentItem.MiseBt.Details.CurrentItem.EndEdit();
            }
            if (CurrentItem.Consommation.Ligne.CurrentItem != null && CurrentItem.Consommation.Ligne.CurrentItem.IsEditing)
            {
                CurrentItem.Consommation.Ligne.CurrentItem.EndEdit();
            }

            #region verrouillage et déverrouillage des propriétés

            // Every packaging already on a line goes into condiExistant. Those with a non-zero
            // quantity also go into condiDisabled, so they stay locked in the dialog.
            // Zero-quantity ones can be unticked, and their lines then disappear.
            AppelChoixCondi appelChoixCondi = new AppelChoixCondi();

            foreach (var details in CurrentItem.MiseBt.Details) //on verrouille les condis déjà saisis: on garde la ligne si quantité <> 0; la ligne disparait si la quantité = 0
            {
                appelChoixCondi.condiExistant.Add(details.CondiId);
                if (details.Quantite != 0)
                {
                    appelChoixCondi.condiDisabled.Add(details.CondiId);
                }
            }
            #endregion

            DialogResult resu = UIFormProxy<SaisieMisesBtCondiFormProxy>.Instance.ShowDialog(appelChoixCondi);

            // Only an Ok result changes the lines; any other result leaves the details untouched.
            if (resu == DialogResult.Ok) //OK=on insert, valider=on bouge rien
            {
                // The flag stays raised for the whole removal and insertion pass and is cleared in
                // the finally block, even if an insertion throws.
                this.LigneInsertionEnCours = true;
                try
                {
                    int RowIndex = -1;

                    // Removes lines whose packaging is no longer in condiExistant. The index
                    // advances only when a line is kept, because RemoveAt shifts later lines down.
                    // Example: details [A, B, C] and condiExistant [A, C]. At i=0, A is kept; at
                    // i=1, B is removed and C moves to 1; at i=1 again, C is kept.
                    for (int i = 0;  i < CurrentItem.MiseBt.Details.Count; )
                    {
                        if (appelChoixCondi.condiExistant.IndexOf(CurrentItem.MiseBt.Details[i].CondiId) == -1)
                        {
                            CurrentItem.MiseBt.Details.RemoveAt(i);
                        }
                        else
                        {
                            ++i;
                        }
                    }
                    // Each packaging in condiExistant that has no detail line yet gets a new line,
                    // placed in edit mode before its CondiId is set.
                    foreach (Guid Condi in appelChoixCondi.condiExistant) //on parcourt les condis
                    {
                        bool insertOk = false;
                        foreach (var details in CurrentItem.MiseBt.Details) //on parcourt les détails pour savoir si la ligne existe déjà dans l'item
                        {
                            // insertOk ends up true as soon as a line with the same packaging is
                            // found; "true" means the line exists and no insert is needed.
                            insertOk = insertOk || Guid.Equals(details.CondiId, Condi);
                            if (insertOk)
                            {
                                break;
                            }
                        }

                        if (!insertOk) //la ligne n'existe pas on l'insert
                        {
                            MisesBtDetailsView newMisesBtDetails = CurrentItem.MiseBt.Details.Add();
                            if (!newMisesBtDetails.IsEditing)
                            {
                                newMisesBtDetails.BeginEdit();
                            }
                            
                            newMisesBtDetails.CondiId = Condi;

                            // Keeps the position of the first inserted line only, read right after
                            // Add, so the focus lands on the first new packaging.
                            if (RowIndex == -1)
                            {
                                RowIndex = CurrentItem.MiseBt.Details.CurrentPosition;
                            }
                        }
                    }

                    #region Si le current est en cours d'ajout, forcer à aller l'autre ligne
                    // Closes the edit on the line being added. Current is then moved to the first
                    // inserted line, or back to the first row when nothing was inserted and
                    // current is past it.
                    if (CurrentItem.MiseBt.Details.CurrentItem != null)
                    {
                        if (CurrentItem.MiseBt.Details.CurrentItem.IsEditing)
                        {
                            CurrentItem.MiseBt.Details.CurrentItem.EndEdit();
                        }
                        if (RowIndex != -1)
                        {
                            CurrentItem.MiseBt.Details.MoveCurrentToPosition(RowIndex);

                        }
                        else if (CurrentItem.MiseBt.Details.CurrentPosition > 0)
                        {
                            CurrentItem.MiseBt.Details.MoveCurrentToPosition(0);
                        }
                    }
                    #endregion
                }
                finally
                {
                    this.LigneInsertionEnCours = false;
                }
            }
        }

        /// <summary>
        /// Allowed only with a current movement whose used product is set (not Guid.Empty), and
        /// only when MiseSaisieTireBouche is on or an intervention is attached.
        /// </summary>
        private void FormChoixCondiCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (CurrentItem != null) &&
                ((MiseSaisieTireBouche) || (MisesBtIntervention != null)) &&
                (CurrentItem.MiseBt != null) && !CurrentItem.MiseBt.ProduitUtiliseId.IsEqual(Guid.Empty);
        }

        #region Commande OuvrirSaisieMisesBtAddition
        /// <summary>
        /// Built with only the default can-execute test; this constructor call passes no execute
        /// handler, unlike the print and operation commands above.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule> OuvrirSaisieMisesBtAdditionCommandProperty = new ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule>(HandlerHelper.GetControlerName(() => new SaisieMisesBtModule().OuvrirSaisieMisesBtAdditionCommand), octo => octo.CanExecuteDefault());
        #endregion

        #region Commande OuvrirSaisieEntretiens
        /// <summary>
        /// Declared the same way: default can-execute test only, with no execute handler passed in
        /// this call.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule> OuvrirSaisieEntretiensCommandProperty = new ViewBase<ItemOfEntity<MisesBtUI>>.ViewCommandProperty<SaisieMisesBtModule>(HandlerHelper.GetControlerName(() => new SaisieMisesBtModule().OuvrirSaisieEntretiensCommand), octo => octo.CanExecuteDefault());
        #endregion
    }
}
