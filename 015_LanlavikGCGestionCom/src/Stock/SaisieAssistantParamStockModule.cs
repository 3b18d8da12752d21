using System;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock 
{
    /// <summary>
    /// Saisie d'un paramétrage des stocks de vin (assistant)
    /// </summary>
    public class SaisieAssistantParamStockModule : UIItemModule<ParamStock, SaisieAssistantParamStock.ParamStockView>
    {
        #region Commandes
        /// <summary>
        /// Commande pour aller en page precedente de l'assisstant
        /// </summary>
        public static RoutedCommand PrecedentCommand = new RoutedCommand("Precedent", typeof(SaisieAssistantParamStockModule));

        /// <summary>
        /// Commande pour aller en page suivante de l'assisstant
        /// </summary>
        public static RoutedCommand SuivantCommand = new RoutedCommand("Suivant", typeof(SaisieAssistantParamStockModule));

        #endregion

        #region Enumerations
        /// <summary>
        /// Nom des étapes de l'assistant
        /// </summary>
        public enum NomDesEtapes : int
        {
            /// <summary>
            /// A propos de la gestion Vrac
            /// </summary>
            Vrac,
            /// <summary>
            /// A propos de la gestion Bt commercialisé
            /// </summary>
            BtCom,
            /// <summary>
            /// A propos de la gestion Tirés Bouchés
            /// </summary>
            TirBou,
            /// <summary>
            /// A propos de la Valorisation et du format déclaratif fiscal
            /// </summary>
            DetailFisca,
            /// <summary>
            /// A propos de la gestion Sorties capsules
            /// </summary>
            SortieCapsules
        }
        #endregion


        /// <summary>
        /// Le paramStock demandé à la base de données
        /// </summary>
        private ParamStock ParamStock
        {
            get
            {
                BusinessResult result;
                // Each read of this property calls the service again, so every use of ParamStock
                // is a fresh database query rather than a cached value.
                ParamStock paramStock = InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out result);
                ThrowBusinessResult(result);
                return paramStock;
            }
        }

        private AssistantEtapeParamStock _assistantEtapeParamStock;

        /// <summary>
        /// Dernier module abonné aux événements statiques de la vue (l'assistant est modal).
        /// </summary>
        private static SaisieAssistantParamStockModule _moduleAbonne;

        /// <summary>
        /// Constructeur de <see cref="SaisieAssistantParamStockModule"/>
        /// </summary>
        public SaisieAssistantParamStockModule()
        {
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.MoveCurrentToFirst();
            if (_moduleAbonne != null)
            {
                SaisieAssistantParamStock.ParamStockView.GestStockBtComProperty.Changed -= _moduleAbonne.GestStockBtComProperty_Changed;
                SaisieAssistantParamStock.ParamStockView.StockPhyBtParFiscaProperty.Changed -= _moduleAbonne.StockPhyBtParFiscaProperty_Changed;
            }
            _moduleAbonne = this;
            SaisieAssistantParamStock.ParamStockView.GestStockBtComProperty.Changed += GestStockBtComProperty_Changed;
            SaisieAssistantParamStock.ParamStockView.StockPhyBtParFiscaProperty.Changed += StockPhyBtParFiscaProperty_Changed;
        }

        /// <summary>
        /// Warns before the view's StockPhyBtParFisca value differs from the stored setting:
        /// average costs are lost when valuation is on, and a new inventory is advised when stock
        /// already exists.
        /// </summary>
        void StockPhyBtParFiscaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamStock, SaisieAssistantParamStock.ParamStockView, bool?> e)
        {
            var beanResult = new BusinessResult();
            BusinessResult physiqueParFiscals = null;

            if (ParamStock != null && ParamStock.ValorisationStock)
            {
                BusinessResult pmpaRes = null;
                // The && chain stops early, so ExisterPMPNonNul runs only when the stored value
                // differs from the new one and the first read succeeded; otherwise pmpaRes stays
                // null.
                if (InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement(out physiqueParFiscals).StockPhyBtParFisca != e.CurrentValue && 
                    physiqueParFiscals.IsSuccess && 
                    ServiceProviderHelper<IPmpaService>.Instance.ExisterPMPNonNul(out pmpaRes) && 
                    pmpaRes.IsSuccess)
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAssistantParamStockForm.MsgPMPPerdus"));
                }

                // && binds tighter than ||, so each result is merged only when it is non-null and
                // carries violations.
                if (physiqueParFiscals != null && physiqueParFiscals.HasViolations() || 
                    pmpaRes != null && pmpaRes.HasViolations())
                {
                    beanResult.Merge(physiqueParFiscals);
                    beanResult.Merge(pmpaRes);
                }
            }

            if (ParamStock != null)
            {
                // physiqueParFiscals is reused here as the out result of ExisterStock, which
                // overwrites the result of the earlier read before the final merge.
                if (ParamStock.StockPhyBtParFisca != e.CurrentValue &&
                    ServiceProviderHelper<IStockService>.Instance.ExisterStock(out physiqueParFiscals))
                {
                    // e.CurrentValue.Value throws if the new value is null; true selects the
                    // per-fiscal-state inventory message and false the merged one.
                    DialogBox.Warning(ApplicationResources.Instance.GetString(
                        string.Format("GestionCom.Stock.SaisieAssistantParamStockForm.{0}",
                        e.CurrentValue.Value ? 
                            "PreconiserInventaireParEtatFiscal" 
                            : "PreconiserInventaireEtatFiscalConfondu")));
                }
            }

            // Merged unconditionally, so violations from ExisterStock are raised even when the
            // valuation branch was skipped.
            beanResult.Merge(physiqueParFiscals);
            ThrowBusinessResult(beanResult);
        }

        void GestStockBtComProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamStock, SaisieAssistantParamStock.ParamStockView, bool?> e)
        {
            // Outside France the wizard jumps from step 1 straight to the step chosen by Suivant
            // once the BtCom option changes, without waiting for the Next command.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliHorsFrance)
            {
                // Resets to step 1 before calling Suivant so the next step is worked out from the
                // first page whatever the current step was.
                _assistantEtapeParamStock.EtapeCourante = 1;
                _assistantEtapeParamStock.Suivant(CurrentItem.UpdatingEntity);
                // RafraichirEtape is not called here, so the page visibilities are not reset; only
                // the bound properties are notified.
                RaisePropertiesChanged();
            }
        }

        #region ViewProperties
        /// <summary>
        /// Visibilité Vrac
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility> VracProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility>(
                "Vrac", Visibility.Hidden);
        /// <summary>
        /// Propriété de l'assistant définissant si la page Vrac est visible
        /// </summary>
        public Visibility Vrac
        {
            get { return GetValue(VracProperty); }
            set { SetValue(VracProperty, value); }
        }

        /// <summary>
        /// Visibilité Commercialisé
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility> BtComProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility>(
                "BtCom", Visibility.Hidden);
        /// <summary>
        /// Propriété de l'assistant définissant si la page BtCom est visible
        /// </summary>
        public Visibility BtCom
        {
            get { return GetValue(BtComProperty); }
            set { SetValue(BtComProperty, value); }
        }

        /// <summary>
        /// Visibilité Tire et Bouché
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility> TirBouProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility>(
                "TirBou", Visibility.Hidden);
        /// <summary>
        /// Propriété de l'assistant définissant si la page TirBou est visible
        /// </summary>
        public Visibility TirBou
        {
            get { return GetValue(TirBouProperty); }
            set { SetValue(TirBouProperty, value); }
        }

        /// <summary>
        /// Visibilité Eléments de valeur
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility> DetailFiscaProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility>(
                "DetailFisca", Visibility.Hidden);
        /// <summary>
        /// Propriété de l'assistant définissant si la page DetailFisca est visible
        /// </summary>
        public Visibility DetailFisca
        {
            get { return GetValue(DetailFiscaProperty); }
            set { SetValue(DetailFiscaProperty, value); }
        }

        /// <summary>
        /// Visibilité Sortie des capsules
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility> SortieCapsulesProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, Visibility>(
                "SortieCapsules", Visibility.Hidden);
        /// <summary>
        /// Propriété de l'assistant définissant si la page SortieCapsules est visible
        /// </summary>
        public Visibility SortieCapsules
        {
            get { return GetValue(SortieCapsulesProperty); }
            set { SetValue(SortieCapsulesProperty, value); }
        }

        /// <summary>
        /// Cocher GestStockTirBou
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool> CocherPasGestStockTirBouProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool>(
                "CocherPasGestStockTirBou", true);
        /// <summary>
        /// Propriété de l'assistant définissant la case "Pas GestStockBt" est cochée sur la page TirBouProperty
        /// </summary>
        public bool CocherPasGestStockTirBou
        {
            get { return GetValue(CocherPasGestStockTirBouProperty); }
            set { SetValue(CocherPasGestStockTirBouProperty, value); }
        }

        /// <summary>
        /// Numero de l'étape courante de l'assistant 
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, int> NrEtapeCouranteProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, int>(
                "NrEtapeCourante", 1, ViewPropertyOptions.TriggerUpdate);
        /// <summary>
        /// Propriété de l'assistant : numéro de l'étape courante
        /// </summary>
        public int NrEtapeCourante
        {
            get { return GetValue(NrEtapeCouranteProperty); }
            set { SetValue(NrEtapeCouranteProperty, value); }
        }

        /// <summary>
        /// Pas de gestion du stock vrac
        /// </summary>
        public static readonly ViewValueProperty<
                        ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool> PasGestStockVracProperty
            = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool>(
                "PasGestStockVrac");
        /// <summary>
        /// Propriété de l'assistant définissant si le stock vrac n'est pas géré
        /// </summary>
        public bool PasGestStockVrac
        {
            get { return GetValue(PasGestStockVracProperty); }
            set { SetValue(PasGestStockVracProperty, value); }
        }

        /// <summary>
        /// Visibilité du bouton Suivant
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public Visibility SuivantPossible
        {
            // Evaluated on every change of NrEtapeCourante; it assumes _assistantEtapeParamStock
            // has been created by Manager_FirstExecuted.
            get { return _assistantEtapeParamStock.SuivantPossible; }
        }

        /// <summary>
        /// Visibilité du bouton Precedent
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public Visibility PrecedentPossible
        {
            get { return _assistantEtapeParamStock.PrecedentPossible; }
        }

        /// <summary>
        /// Visibilité du bouton Terminer
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public Visibility TerminerPossible
        {
            get { return _assistantEtapeParamStock.TerminerPossible; }
        }

        /// <summary>
        /// Message en fonction du choix de la case "Gestion commercialisé"
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public string InfoGestStockBtCom
        {
            get
            {
                string infoGestStockBtCom = String.Empty;
                // Step 2 is the BtCom page (NomDesEtapes.BtCom is 1, and steps are numbered from
                // 1).
                if (NrEtapeCourante == 2)
                {
                    // GestStockVrac.Value throws if the value is null.
                    if (CurrentItem.GestStockVrac.Value)
                    {
                        infoGestStockBtCom =
                            ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.InfoGestStockBtCom_GestStockVrac");
                    }
                    else
                    {
                        infoGestStockBtCom =
                            ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.InfoGestStockBtCom_PasGestStockVrac");
                    }
                }
                return infoGestStockBtCom;
            }
        }
        
        /// <summary>
        /// Message en fonction du choix de la case "Gestion commercialisé"
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public string InfoPasGestStockBtCom
        {
            get
            {
                string infoGestStockBtCom = String.Empty;
                if (NrEtapeCourante == 2)
                {
                    // Unlike InfoGestStockBtCom, there is no message when bulk wine is not
                    // managed, so the text stays empty.
                    if (CurrentItem.GestStockVrac.Value)
                    {
                        infoGestStockBtCom =
                            ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.InfoPasGestStockBtCom_GestStockVrac");
                    }
                }
                return infoGestStockBtCom;
            }
        }

        /// <summary>
        /// Phrases faisant défiler le nom des étapes en cours
        /// </summary>
        [DependOn("NrEtapeCourante")]
        public string SuiviEtape
        {
            get
            {
                // Steps start at 1 and the enum at 0, so step 3 maps to value 2, "TirBou". A step
                // outside 1 to 5 gives null and an empty phrase.
                string nomEtapeCourante = Enum.GetName(typeof(NomDesEtapes), NrEtapeCourante - 1);
                string phraseSuivi = string.Empty;
                // The cases compare enum names as strings, so renaming an enum member silently
                // drops its phrase.
                switch (nomEtapeCourante)
                {
                    case "Vrac":
                        phraseSuivi = ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.EtapeVrac");
                        break;
                    case "BtCom":
                        phraseSuivi = ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.EtapeBtCom");
                        break;
                    case "TirBou":
                        phraseSuivi = ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.EtapeTirBou");
                        break;
                    case "DetailFisca":
                        phraseSuivi = ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.EtapeDetailFisca");
                        break;
                    case "SortieCapsules":
                        phraseSuivi = ApplicationResources.Instance.GetString(
                                "GestionCom.Stock.SaisieAssistantParamStockForm.EtapeSortieCaps");
                        break;
                }
                return phraseSuivi;
            }
        }
        #endregion

        /// <summary>
        /// Appelé lorsqu'on a besoin des <see cref="CommandBinding"/> des commandes
        /// </summary>
        public void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(SuivantCommand, Suivant, SuivantCanExecute));
            e.CommandBindings.Add(new CommandBinding(PrecedentCommand, Precedent, PrecedentCanExecute));
        }

        /// <summary>
        /// Appelé lorsque le <see cref="Manager"/> doit exécuter pour la première fois.
        /// </summary>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // A fresh ParamStock is set before the step helper is built; SaisieDepuisParamStock
            // can replace it afterwards.
            CurrentEntity = new ParamStock();
            _assistantEtapeParamStock = new AssistantEtapeParamStock();
            
            BusinessResult result;
            // Read once at start-up; both DetailFiscaRightType and MsgPaiementAppositionRightType
            // depend on this value.
            existePaiementApposition = 
                ServiceProviderHelper<IParamRegionService>.Instance.ExisteCapsulePaiementParType(
                    ParametreCst.ModePaieCapsEnum.PaiementAuMoment.GetDataValue(),
                    out result);
            // The first page becomes visible only when the query succeeds; otherwise every page
            // keeps its Hidden default.
            if (result.IsSuccess)
            {
                RafraichirEtape();
            }
            if (result.HasViolations())
            {
                ThrowBusinessResult(result);
            }
        }

        /// <summary>
        /// Peut exécuter la commande Suivant : 
        /// Détermine si la commande Suivant dans l'assistant peut être exécutée actuellement
        /// </summary>
        private void SuivantCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both commands are always enabled; which steps are reachable comes from the
            // Suivant/Precedent/Terminer visibilities instead.
            e.CanExecute = true;
        }

        /// <summary>
        /// Peut exécuter la commande Precedent : 
        /// Détermine si la commande Precedent dans l'assistant peut être exécutée actuellement
        /// </summary>
        private void PrecedentCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        
        /// <summary>
        /// Exécute la commande Suivant :
        /// Page suivante de l'assistant 
        /// </summary>
        public void Suivant(object sender, ExecutedRoutedEventArgs e)
        {
            // The entity being edited is passed so that the next step can depend on the choices
            // already made.
            _assistantEtapeParamStock.Suivant(CurrentItem.UpdatingEntity);
            RafraichirEtape();
        }

        /// <summary>
        /// Exécute la commande Precedent :
        /// Page précédente de l'assistant 
        /// </summary>
        public void Precedent(object sender, ExecutedRoutedEventArgs e)
        {
            _assistantEtapeParamStock.Precedent();
            RafraichirEtape();
        }

        /// <summary>
        /// Renseigne le paramstock passé en paramètre pour le module 
        /// </summary>
        public void SaisieDepuisParamStock(ParamStock paramStock)
        {
            CurrentEntity = paramStock;
        }

        /// <summary>
        /// Méthode pour l'annulation de la saisie dans l'assistant
        /// </summary>
        public void Annuler()
        {
            CancelEdit();
        }

        /// <summary>
        /// Méthode pour valider la saisie dans l'assistant en fin d'assistant
        /// </summary>
        public void Terminer()
        {
            // Forces the dependent flags before saving: without bottles marketed, no
            // filled-unlabelled stock and no per-fiscal physical stock; without bulk wine, no
            // filled-unlabelled stock.
            CurrentItem.BeginEdit();
            // GestStockBtCom.Value and GestStockVrac.Value throw if either option was left null.
            if (!CurrentItem.GestStockBtCom.Value)
            {
                CurrentItem.GestStockTirBou = false;
                CurrentItem.UtilArtGererStockTirBou = false;
                CurrentItem.AutoStockVinCondiCuvee = false;
                CurrentItem.StockPhyBtParFisca = false;
            }
            else if (!CurrentItem.GestStockVrac.Value)
            {
                CurrentItem.GestStockTirBou = false;
                CurrentItem.UtilArtGererStockTirBou = false;
                CurrentItem.AutoStockVinCondiCuvee = false;
            }

            EndEdit();
        }

        /// <summary>
        /// permet de refraichir les visibilites des pages
        /// </summary>
        private void RafraichirEtape()
        {
            // Setting NrEtapeCourante triggers an update and refreshes the DependOn properties
            // such as button visibility and the step phrase.
            NrEtapeCourante = _assistantEtapeParamStock.EtapeCourante;

            // Exactly one page is Visible and the others Collapsed; a step outside 1 to 5 leaves
            // the previous visibilities unchanged.
            switch (_assistantEtapeParamStock.EtapeCourante)
            {
                case 1:
                    Vrac = Visibility.Visible;
                    BtCom = Visibility.Collapsed;
                    TirBou = Visibility.Collapsed;
                    DetailFisca = Visibility.Collapsed;
                    SortieCapsules = Visibility.Collapsed;
                    break;
                case 2:
                    Vrac = Visibility.Collapsed;
                    BtCom = Visibility.Visible;
                    TirBou = Visibility.Collapsed;
                    DetailFisca = Visibility.Collapsed;
                    SortieCapsules = Visibility.Collapsed;
                    break;
                case 3:
                    Vrac = Visibility.Collapsed;
                    BtCom = Visibility.Collapsed;
                    TirBou = Visibility.Visible;
                    DetailFisca = Visibility.Collapsed;
                    SortieCapsules = Visibility.Collapsed;
                    break;
                case 4:
                    Vrac = Visibility.Collapsed;
                    BtCom = Visibility.Collapsed;
                    TirBou = Visibility.Collapsed;
                    DetailFisca = Visibility.Visible;
                    SortieCapsules = Visibility.Collapsed;
                    break;
                case 5:
                    Vrac = Visibility.Collapsed;
                    BtCom = Visibility.Collapsed;
                    TirBou = Visibility.Collapsed;
                    DetailFisca = Visibility.Collapsed;
                    SortieCapsules = Visibility.Visible;
                    break;
            }
        }

        #region Droits
        private bool existePaiementApposition;

        /// <summary>
        /// Droit associé aux caractéristiques déclaratifs fiscales
        /// </summary>
        public RightType DetailFiscaRightType
        {
            get
            {
                // The tax-detail settings are read-only only when payment at affixing exists and
                // physical bottle stock is kept per fiscal state.
                return RightTypeHelper.ReadOnlyToRightType(
                        existePaiementApposition && CurrentItem.StockPhyBtParFisca.Value);
            }
        }

        /// <summary>
        /// Droit associé au message rappel du paiement d'apposition
        /// </summary>
        public RightType MsgPaiementAppositionRightType
        {
            get { return RightTypeHelper.VisibilityToRightType(existePaiementApposition); }
        }
        #endregion
    }
}
