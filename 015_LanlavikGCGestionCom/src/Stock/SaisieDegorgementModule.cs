using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Resources;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Input;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieDegorgement;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.ServiceModel;
using Lanlavik.Data.Contracts;
using Lanlavik.GC.GestionCom.Stock.SaisieMvtStock;
using Lanlavik.CFGIP.Common.DongleCommon;
using Lanlavik.GC.GestionCom.Stock.DetailsMouvementsStock;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.Windows.UITasks;
using System.Reflection;
using Lanlavik.CFGIP.Contracts;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Balance.DroitSimulationMC;
using Lanlavik.Windows.Lookups;
using Lanlavik.Globalization;
using System.Windows.Automation;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de saisie d'un Dégorgement
    /// </summary>
    public class SaisieDegorgementModule : SaisieMetierUIItemModule<Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUI, Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, INomencConsoView
    {
        #region Données membres privées

        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        #endregion

        #region Membres accessibles par XAML binding

        /// <summary>
        /// Retourne les droits d'accès en modification dans le module de saisie de Dégorgement
        /// </summary>
        public static RightType DroitSaisieRightType
        {
            get
            {
                // The read-only flag is the ERP module state, so write access depends on whether
                // that module is active.
                return RightTypeHelper.ReadOnlyToRightType(UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif);
            }
        }

        /// <summary>
        /// Retourne ou définit les droits de modification pour la Dégorgement
        /// </summary>
        public RightType DroitModificationSaisieRightType
        {
            get { return GetValue(DroitModificationSaisieRightTypeProperty); }
            set { SetValue(DroitModificationSaisieRightTypeProperty, value); }
        }
        public static readonly ViewValueProperty<SaisieDegorgementModule, RightType> DroitModificationSaisieRightTypeProperty = new ViewValueProperty<SaisieDegorgementModule, RightType>("DroitModificationSaisieRightType", RightType.Modifiable);

        /// <summary>
        /// Retourne les paramètres de stock
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                BusinessResult br;
                ParamStock paramStock = InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out br);
                ThrowBusinessResult(br);
                return paramStock;
            }
        }

        /// <summary>
        /// Retourne les droits d'accès pour l'article utilisé et l'article issue pour les quantités
        /// </summary>
        public RightType ValorisationStockArticleUtiliseEtLiqueurMCRVisibility
        {
            get
            {
                // Each read of ParamStock calls the service again and throws when that call fails.
                if (ParamStock != null &&
                    ParamStock.ValorisationStock &&
                    ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PMP)
                {
                    return RightType.Accessible;
                }

                return RightType.Invisible;
            }
        }

        /// <summary>
        /// Retourne les droits d'accès pour l'article à fabriquer pour les quantités
        /// </summary>
        public RightType ValorisationStockArticleDestinationVisibility
        {
            get
            {
                if (ParamStock != null &&
                    ParamStock.ValorisationStock)
                {
                    if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PMP)
                    {
                        return RightType.Accessible;
                    }
                    else if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PR)
                    {
                        return RightType.Modifiable;
                    }
                }

                return RightType.Invisible;
            }
        }

        /// <summary>
        /// Retourne les droits d'accès pour les PU de l'article à fabriquer
        /// </summary>
        public RightType PuDestinationRightType
        {
            get
            {
                if (ParamStock != null &&
                    ParamStock.ValorisationStock)
                {
                    // In PR mode the finished-goods unit price is typed in, in PMP mode it is
                    // calculated and shown read-only, and without stock valuation it is hidden.
                    if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PR)
                    {
                        return RightType.Modifiable;
                    }
                    else if (ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PMP)
                    {
                        return RightType.Accessible;
                    }
                }

                return RightType.Invisible;
            }
        }

        /// <summary>
        /// Retourne la visibilité du navigateur
        /// </summary>
        public Visibility NavigateurVisibility
        {
            get
            {
                return BoolToVisibility(!UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif);
            }
        }

        /// <summary>
        /// Retourne la visibilité du Stock à dégorger
        /// </summary>
        public Visibility StockADegorgerVisibilite
        {
            // The stock to disgorge is shown only when the automatic conditioned-cuvée stock
            // option is off.
            get { return BoolToVisibility(ParamStock != null && !ParamStock.AutoStockVinCondiCuvee); }
        }

        /// <summary>
        /// Retourne la devise courante
        /// </summary>
        public string DeviseCourante
        {
            get
            {
                BusinessResult br;
                Devise devise = InstanceFor<Lanlavik.GC.Common.DeviseUIService>().DonnerDeviseCourante(out br);
                if (CheckBusinessResult(br))
                {
                    return devise.Symbole;
                }
                else
                {
                    // Returns an empty string when the currency lookup fails.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Retourne ou définit la visibilité du bouton "Consulter la saisie de l'ancienne fonctionnalité" 
        /// </summary>
        public Visibility ConsultationAncienneSaisieAutreERPAppliVisibility
        {
            get { return GetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty); }
            set { SetValue(ConsultationAncienneSaisieAutreERPAppliVisibilityProperty, value); }
        }
        public static readonly ViewValueProperty<SaisieDegorgementModule, Visibility> ConsultationAncienneSaisieAutreERPAppliVisibilityProperty = new ViewValueProperty<SaisieDegorgementModule, Visibility>("ConsultationAncienneSaisieAutreERPAppliVisibility", Visibility.Collapsed);

        /// <summary>
        /// Retourne ou définit la visibilité des informations de la saisie selon si la satie à été faite à partir de l'ERP couranat ou non; la sasie crée dans une application non ERP est consultable mais pas modifiable
        /// </summary>
        public Visibility SaisieAppliERPCouranteVisibility
        {
            get { return GetValue(SaisieAppliERPCouranteVisibilityProperty); }
            set { SetValue(SaisieAppliERPCouranteVisibilityProperty, value); }
        }
        public static readonly ViewValueProperty<SaisieDegorgementModule, Visibility> SaisieAppliERPCouranteVisibilityProperty = new ViewValueProperty<SaisieDegorgementModule, Visibility>("SaisieAppliERPCouranteVisibility", Visibility.Visible);

        /// <summary>
        /// Reourne la comande associée au bouton pour consulter la saisie de l'ancienne fonctionnalité
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand OuvrirAncienneSaisieAutreERPAppliCommand
        {
            get { return GetValue(OuvrirAncienneSaisieAutreERPAppliCommandProperty); }
        }
        public static readonly ViewCommandProperty<SaisieDegorgementModule> OuvrirAncienneSaisieAutreERPAppliCommandProperty = new ViewCommandProperty<SaisieDegorgementModule>("OuvrirAncienneSaisieAutreERPAppliCommand", OuvrirAncienneSaisieAutreERPAppliCommandProperty_Execute);
        private static void OuvrirAncienneSaisieAutreERPAppliCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieDegorgementModule> e)
        {
            // The button opens the old entry in a modal dialog using the Id of the current
            // disgorging.
            UIFormProxy<Lanlavik.GC.Cuverie.Interventions.SaisieDegorgementFormProxy>.Instance.ShowDialog(e.EntityView.CurrentItem.Degorgement.Id, DialogHostButton.OK);
        }

        /// <summary>
        /// Met à jour les différentes visibilités des infos de la saisie selon l'appli où le Dégorgement à été saisi
        /// </summary>
        public void MettreAJourVisibilitesSaisieSelonAppliERP()
        {
            // The two visibilities are always opposite: an entry from another application shows
            // the button that opens the old entry and hides its own details.
            ConsultationAncienneSaisieAutreERPAppliVisibility = BoolToVisibility(!ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.Degorgement.AppliOrigineSaisie, ERPApplicationEnum.ERPGescovitiAppliGC));
            SaisieAppliERPCouranteVisibility = BoolToVisibility(ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.Degorgement.AppliOrigineSaisie, ERPApplicationEnum.ERPGescovitiAppliGC));
        }
        #endregion


        #region Constructeurs

        /// <summary>
		/// Initializes a new instance of the <see cref="SaisieDegorgementModule"/> class.
		/// </summary>
		public SaisieDegorgementModule()
            : base(true)
        {
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
            Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);
            // The product lookup of the BVD grid gets its own filter, see
            // SaisieDegorgModule_Initialize_ProduitBVDLies.
            ProduitListeLookupModule.LookupEvents[DegorgementBVDLiesView.ProduitKeyProperty].Initialize += SaisieDegorgModule_Initialize_ProduitBVDLies;

            Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementDestinationView.ListeDegorgementFournitureProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<DegorgementFournitureView>>(ListeDegorgementFournitureProperty_CurrentItemChange);
            Lanlavik.GC.GestionCom.Stock.NomencConsoView.LigneProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<NomencConsoLigneView>>(LigneProperty_CurrentItemChange);
            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView>>(NomencConsoLigneViewInstance_Validating);
            NomencConsoLigneView.NomencIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(NomencIdProperty_Changed);
            NomencConsoLigneView.ClientIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(ClientIdProperty_Changed);
            NomencConsoFournitureView.QtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?>>(QtProperty_Changed);
            Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView.DegorgementViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<Degorgement, Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView>>(DegorgementViewInstance_SetDefaultValues);

            Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
            SyntheseExpanded = false;
            // The navigation list is filtered to this movement type, which is the same value
            // TypeSaisieMetier returns.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.FabricationAutomatiqueEffervescents;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.Commentaire");
        }

        /// <summary>
        /// Déclenchée lors de l'initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            ChargerDonneesReferencesUtilesEnCreation();
            ChargerParametres();
            // The screen opens on a new blank entry once the reference data and default parameters
            // have been loaded.
            Manager.Add();
        }

        private void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?> e)
        {
            var degorgement = CurrentItem.Degorgement;

            BusinessResult brParametreStock;
            ParamStock paramStockCourant = InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out brParametreStock);
            // This applies only when finished goods are valued at the weighted average cost (PMP);
            // in PR mode the cost price is typed in by the user, as PuDestinationRightType makes
            // it Modifiable.
            if (CheckBusinessResult(brParametreStock) && paramStockCourant.TypeValFabrication == StockCst.TypeValFabricationEnum.PMP)
            {
                // The cost price is worked out only when the average unit cost of the product
                // used, the bottle count and the volume to disgorge are all non-zero; in every
                // other case it is reset to 0. A null bottle count also resets it to 0.
                if (degorgement.PMPAProduitUtilise != null && degorgement.PMPAProduitUtilise != 0 && degorgement.NbBouteilles != null && degorgement.NbBouteilles != 0 &&
                    degorgement.VolumeADegorge != null && degorgement.VolumeADegorge != 0)
                {
                    decimal qtDestinationFabriquee = 0;

                    BusinessResult brconditionnement;
                    // Conditionnement du produit à fabriquer
                    Conditionnement conditionnementArticle = InstanceFor<ConditionnementUIService>().DonnerElement(degorgement.Produit.CondiId, out brconditionnement);
                    if (CheckBusinessResult(brconditionnement))
                    {
                        // Si l'article fabriqué est géré à la quantité
                        if (string.Equals(degorgement.Produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                        {
                            qtDestinationFabriquee = Convert.ToDecimal(degorgement.NbBouteilles, CultureInfo.InvariantCulture);
                        }
                        else // Si l'article fabriqué est géré au volume 
                        {
                            qtDestinationFabriquee = Convert.ToDecimal(degorgement.NbBouteilles * conditionnementArticle.Volume, CultureInfo.InvariantCulture);
                        }

                        //Calcul du PR de l'article fabriqué
                        degorgement.DegorgementDestination.SetValueWithoutEdit(Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementDestinationView.PrixRevientArticleFabriqueProperty, (decimal?)DegorgementRules.CalculerPrixDeRevient(degorgement.PMPAProduitUtilise.Value, qtDestinationFabriquee, degorgement.UpdatingEntity.ListeDegorgementLiqueurMCRDetail, NomencConsoView.UpdatingEntity.Ligne));
                    }
                }
                else
                {
                    degorgement.DegorgementDestination.SetValueWithoutEdit(Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementDestinationView.PrixRevientArticleFabriqueProperty, (decimal?)0);
                }
            }
        }

        ///******************** Méthodes privées ********************///

        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // The change is copied only during an edit, and only when the value really differs, so
            // that loading or repositioning does not mark the destination as modified.
            if (e.EntityView.IsEditing)
            {
                if (e.EntityView.Module != null && CurrentItem != null && CurrentItem.Degorgement != null
                    && CurrentItem.Degorgement.DegorgementDestination != null && !GuidHelper.IsEqual(CurrentItem.Degorgement.DegorgementDestination.ClientId, e.EntityView.ClientId))
                {
                    ((e.EntityView.Module as SaisieDegorgementModule).CurrentItem.Degorgement.DegorgementDestination.ClientId) = e.EntityView.ClientId;
                }
            }
        }

        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                // The bill of materials chosen on the consumption line is mirrored onto the
                // disgorging destination, but only during an edit and only when the value differs.
                if (e.EntityView.Module != null && CurrentItem != null && CurrentItem.Degorgement != null
                    && CurrentItem.Degorgement.DegorgementDestination != null && !GuidHelper.IsEqual((e.EntityView.Module as SaisieDegorgementModule).CurrentItem.Degorgement.DegorgementDestination.NomenclatureId, e.EntityView.NomencId))
                {
                    ((e.EntityView.Module as SaisieDegorgementModule).CurrentItem.Degorgement.DegorgementDestination.NomenclatureId) = e.EntityView.NomencId;
                }
            }
        }

        /// <summary>
        /// Le chargement des références utiles en modification et en consultation
        /// sont appliquées sur les caches de données GC 
        /// </summary>
        private void ChargerDonneesReferencesUtilesEnCreation()
        {
            // GestionComDataProvider
            GestionComDataProvider fournisseurDGG = InstanceFor<GestionComDataProvider>();

            // Accès à StockDataProvider
            StockDataProvider fournisseurDGS = InstanceFor<StockDataProvider>();

            // Accès à ComptaMatDataProvider
            ParametreComptaMatDataProvider fournisseurDCM = InstanceFor<ParametreComptaMatDataProvider>();

            // Accès à CuverieDataProvider
            Lanlavik.GC.Cuverie.CuverieDataProvider fournisseurDGC = InstanceFor<Lanlavik.GC.Cuverie.CuverieDataProvider>();

            // Accès à ParametresDataProvider
            Lanlavik.GC.Cuverie.Parametres.ParametresDataProvider fournisseurDGC_Parametres = InstanceFor<Lanlavik.GC.Cuverie.Parametres.ParametresDataProvider>();

            // Réinitialisation des requêtes cache de données
            fournisseurDGG.ViderRequetesCacheListe();
            fournisseurDGC.ViderRequetesCacheListe();

            // Ajout des données références à charger pour GestionCom
            fournisseurDGS.DepotUIService.AjouterDonneesRefACharger(fournisseurDGG);
            // ParamStock is queued as a cache request; the other GestionCom services are queued as
            // reference data.
            fournisseurDGS.ParamStockUIService.AjouterRequeteCache(fournisseurDGG);
            fournisseurDGS.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(fournisseurDGG);
            fournisseurDGS.DepotSocieteUIService.AjouterDonneesRefACharger(fournisseurDGG);
            fournisseurDGS.EmplacementUIService.AjouterDonneesRefACharger(fournisseurDGG);
            fournisseurDGS.NotionCuveeUIService.AjouterDonneesRefACharger(fournisseurDGG);
            fournisseurDGS.TauxReferentielBVDLiesDegorgementUIService.AjouterDonneesRefACharger(fournisseurDGG);

            // On charge également les données références nécessaires depuis ComptaMat
            fournisseurDCM.EntrFiscUIService.AjouterDonneesRefACharger(fournisseurDGG);

            // Données références GC à charger pour CuverieDataProvider
            fournisseurDGC_Parametres.ParamDegorgementUIService.AjouterRequeteCache(fournisseurDGC);

            // On envoit les doonées références pour le dataProvider GestionCom
            BusinessResult brGG;
            fournisseurDGG.ChargerDonneesRef(out brGG);
            // A failed load is only reported to the user; initialisation goes on with whatever
            // data came back.
            if (!brGG.IsSuccess)
            {
                CheckBusinessResult(brGG);
            }

            // On charge également les données références pour le dataProvider Cuverie
            BusinessResult brGC;
            fournisseurDGC.ChargerDonneesRef(out brGC);

            if (!brGC.IsSuccess)
            {
                CheckBusinessResult(brGC);
            }
        }

        void DegorgementViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Degorgement, Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView> e)
        {
            MettreAJourVisibilitesSaisieSelonAppliERP();

            // Les droits d'accès à la fenêtre sont modifiables par défaut avant enregistrement
            // il faut donc remettre modifiable le champ de la grille BVD Liés par défaut
            DroitModificationSaisieRightType = RightType.Modifiable;
        }

        void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            CommandBindingSaisieMetier(e);
        }
        void ListeDegorgementFournitureProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<DegorgementFournitureView> e)
        {
            //On repositionne la grille des différents composants du Dégorgement sur ceux de la nomenclature de consommation pour l'affichage des informations dans le bas de la page
            if (CurrentItem != null && CurrentItem.Degorgement.DegorgementDestination.ListeDegorgementFourniture.CurrentPosition >= 0 && CurrentItem.Degorgement.DegorgementDestination.ListeDegorgementFourniture.CurrentItem != null)
            {
                // Moves the consumption grid to the line whose Id equals the selected supply's Id;
                // if there is no match, the position stays where it was.
                foreach (NomencConsoLigneView ligne in CurrentItem.Consommation.Ligne)
                {
                    if (ligne.Id.Equals(CurrentItem.Degorgement.DegorgementDestination.ListeDegorgementFourniture.CurrentItem.Id))
                    {
                        CurrentItem.Consommation.Ligne.MoveCurrentTo(ligne);
                        break;
                    }
                }
            }
        }

        void LigneProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<NomencConsoLigneView> e)
        {
            //On repositionne la grille des différents composants du Dégorgement sur ceux de la nomenclature de consommation pour l'affichage des informations dans le bas de la page
            if (CurrentItem != null && CurrentItem.Consommation.Ligne.CurrentPosition >= 0 && CurrentItem.Consommation.Ligne.CurrentItem != null)
            {
                // A consumption line change brings the consumption view back to the line carrying
                // the disgorging Id, the only line that ChargerDegorgementParId builds.
                CurrentItem.Consommation.AllerSurLigne(CurrentItem.Degorgement.DegorgementDestination.DegorgementId);
            }
        }

        void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            //On ne met à jour les composants du dégorgment que si on est en cours de saisie (sinon tous les composants sont supprimés au changement de ligne de nomenclature de consommation
            if (!e.IsChildInError && e.EntityView.IsEditing)
            {
                Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementDestinationView degorgementDestination = (e.EntityView.Module as SaisieDegorgementModule).CurrentItem.Degorgement.DegorgementDestination;

                if (degorgementDestination.ListeDegorgementFourniture.Count > 0)
                {
                    // The supply list is cleared and then filled again from the consumption line,
                    // so the destination always holds exactly the supplies of the last validated
                    // line.
                    degorgementDestination.ListeDegorgementFourniture.Clear();
                }

                foreach (NomencConsoFournitureView compo in e.EntityView.Fourniture)
                {
                    // Supplies with no product are skipped.
                    if (compo.Produit != null)
                    {
                        Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementFournitureView composant = degorgementDestination.ListeDegorgementFourniture.Add();
                        composant.BeginEdit();

                        // Each field is assigned only when it differs from the new value, to avoid
                        // firing change handling needlessly; UniteStockId is always assigned.
                        if (!GuidHelper.IsEqual(composant.ProduitId, compo.ProduitId))
                        {
                            composant.ProduitId = compo.ProduitId;
                        }
                        if (composant.Quantite != compo.Qt)
                        {
                            composant.Quantite = compo.Qt;
                        }
                        if (composant.QuantiteDispo != compo.QtDispo)
                        {
                            composant.QuantiteDispo = compo.QtDispo;
                        }
                        composant.UniteStockId = compo.UniteStockId;
                        if (!GuidHelper.IsEqual(composant.LotId, compo.LotId))
                        {
                            composant.LotId = compo.LotId;
                        }
                        // The supply takes the consumption supply's Id, which is how
                        // ListeDegorgementFourniture_CurrentItemChange matches the two grids.
                        if (!GuidHelper.IsEqual(composant.Id, compo.Id))
                        {
                            composant.Id = compo.Id;
                        }
                        if (!GuidHelper.IsEqual(composant.FournisseurId, compo.FournisseurId))
                        {
                            composant.FournisseurId = compo.FournisseurId;
                        }
                        if (!GuidHelper.IsEqual(composant.DepotId, compo.DepotId))
                        {
                            composant.DepotId = compo.DepotId;
                        }
                        composant.EndEdit();
                    }
                }
            }
        }

        #endregion

        #region Implémentation des fonctions communes

        #region Propriétés héritées et communes

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité pour pouvoir consulter (ou tenter) une création via la touche DOWN d'un nouvel enregistrement
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                //L'option fonctionnalityTree est isolée du default, les fonctionnalités sont différentes en fonction de l'activation du module ERP
                if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return IdentifiantsFonctionnalites.Effervescents.TravailEnCaveDegorgementConsultation;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementConsultation;
                }
            }
        }

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité pour pouvoir créer un Dégorgement
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementCreation; }
        }

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité pour pouvoir éditer un Dégorgement
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementEdition; }
        }

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité pour pouvoir modifier un Dégorgement
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementModification; }
        }

        /// <summary>
        /// Retourne l'identifiant de la fonctionnalité pour pouvoir supprimer un Dégorgement
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDegorgementSuppression; }
        }

        /// <summary>
        /// Retourne le n° de la pièce courante
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            get
            {
                if (CurrentItem.Degorgement == null)
                    return 0;

                // A piece number that is still null makes .Value throw.
                return CurrentItem.Degorgement.NrPiece.Value;
            }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.FabricationAutomatiqueEffervescents;
            }
        }

        /// <summary>
        /// obtenir si les impressions/exports sont accessibles pour l'élément courant 
        /// Il est possible de consulter et imprimer (manuellement et automatiquement) les BLs Gamme, OF ainsi que les FADs associés à un Dossier informatique non Gammes pour sauvegarde ou historisation.
        /// Ces BLs Gammes et 0F affichés sont issus de l'application Gammes et sont relatifs à ce Dossier informatique. 
        /// Important:
        /// toutefois, il n'y aura pas possibilité de les consulter, les éditer et de déclencher les impressions automatiques depuis l'appli Gammes. 
        /// De même, les BL Stock concernant des mouvements de stocks initiés depuis Gammes pourront être consultés, édités et imprimés.
        /// </summary>
        /// <returns></returns>
        public override bool EstImpressionExportAccessible
        {
            // Print and export are available only for an entry created in this application.
            get { return CurrentItem != null && CurrentItem.Degorgement != null && ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(CurrentItem.Degorgement.AppliOrigineSaisie, ERPApplicationEnum.ERPGescovitiAppliGC); }
        }

        #endregion

        #region Méthodes héritées et communes

        protected override Lanlavik.GC.Common.EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new Lanlavik.GC.Common.EtatFenetre()
                {
                    FenetreId = Lanlavik.GC.Common.CommonCst.Fenetre.GestionCom_Stock_SaisieDegorgementForm,
                    SocieteId = CurrentItem == null || CurrentItem.Degorgement == null ? (Guid?)null : CurrentItem.Degorgement.SocieteId
                };
            }
        }

        /// <summary>
        /// Déclenchée sur la sauvegarde de la Dégorgement
        /// </summary>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Volumes are handled internally in a unit one hundred times smaller than the
            // hectolitres shown in the messages, so each volume is divided by 100 before display;
            // for example an internal volume of 7500 appears as 75 HL.
            int centaine = 100;

            BusinessResult brCourant = new BusinessResult();
            e.Success = true;
            BusinessResult<Degorgement> brDegorgement;

            // Tout d'abord, on vérifie les quantités (le volume total à dégorger peut être nul ou éventuellement différent des volumes cumulés des bouteilles obtenues).
            decimal? volumeOrigine = CurrentItem.Degorgement.CalculerVolumeTotalOrigine();
            decimal? volumeDestination = CurrentItem.Degorgement.CalculerVolumeTotalDestination();

            // Contrôle de l'égalité des volumes d'origine et de destination
            BusinessResult<decimal?> brComparaisonVolumeOrigineVolumeDestination = DegorgementRules.ControlerVolumeOrigineEtDestination(volumeOrigine, volumeDestination, CurrentItem.Degorgement.Produit.CondiUtilise.Volume);

            if (!CheckBusinessResult(brComparaisonVolumeOrigineVolumeDestination))
            {
                e.Success = false;
                return;
            }
            else
            {
                // A null comparison value skips every volume prompt and goes straight to the save
                // confirmation.
                if (!brComparaisonVolumeOrigineVolumeDestination.Value.HasValue)
                {
                    // Cas où les volumes sont à zéro ou inconnus : donc pas de contrôle
                }
                else
                {
                    // A destination larger than the origin is always refused: the user is sent
                    // back to the number of bottles to disgorge and the save stops.
                    if (brComparaisonVolumeOrigineVolumeDestination.Value < 0)
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Degorgement.VolumeOriginesInferieurVolumeDestinations", volumeOrigine / centaine, volumeDestination / centaine, ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuHL")), MessageBoxButton.OK);
                        UIFormProxy<SaisieDegorgementFormProxy>.Instance.DonnerFocusNbBouteillesADegorger();
                        e.Success = false;
                        return;
                    }
                    else if (brComparaisonVolumeOrigineVolumeDestination.Value > 0)
                    {
                        // L'écart de volume est proposé en perte
                        if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Degorgement.VolumeOriginesSuperieurVolumeDestinations", decimal.Round(((volumeOrigine - volumeDestination) / centaine).Value, 4), ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuHL")), MessageBoxButton.YesNo)
                                == System.Windows.MessageBoxResult.Yes)
                        {
                            // The gap is added to any loss already recorded, not substituted for
                            // it; with a recorded loss of 150, an origin of 7500 and a destination
                            // of 7200, the new loss is 450.
                            decimal? volumePerte = CurrentItem.Degorgement.VolumePerte + volumeOrigine - volumeDestination;
                            // SetValueWithoutEdit writes the loss directly, without opening an
                            // edit on the entity.
                            CurrentItem.Degorgement.SetValueWithoutEdit(Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementView.VolumePerteProperty, volumePerte);
                            // The bottle count of the loss is truncated toward zero, not rounded:
                            // a loss of 450 with a 75 bottle volume gives 6 bottles, and 460 also
                            // gives 6. A null loss or a null or zero bottle volume makes this line
                            // throw.
                            CurrentItem.Degorgement.NbBouteillesPertes = (int)(volumePerte / CurrentItem.Degorgement.Produit.CondiUtilise.Volume).Value;
                        }
                        else
                        {
                            // Refusing to record the gap as a loss sends the focus back to the
                            // disgorged bottle count and cancels the save.
                            UIFormProxy<SaisieDegorgementFormProxy>.Instance.DonnerFocusNbBouteillesDegorge();
                            e.Success = false;
                            return;
                        }
                    }
                }
            }

            // Confirmer la sauvegarde
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Degorgement.MessageFenetreConfirmation"), MessageBoxButton.YesNo)
                    == System.Windows.MessageBoxResult.No)
            {
                e.Success = false;
                return;
            }

            // The service receives the accounting year resolved from the entry's company, depot
            // and date, the ERP module flag and the disgorging parameters in force; the piece
            // number and movement ids only exist after this call returns.
            brDegorgement = ServiceProviderHelper<IDegorgementService>.Instance.SauverDegorgement(CurrentEntity.Degorgement, ExoComptaNegociant, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, CurrentItem.Degorgement.ParamDegorgementActuels);

            brCourant.Merge(brDegorgement);

            if (CheckBusinessResult(brCourant))
            {
                // The number and ids assigned by the server are copied back so that the navigation
                // entry and any later print use the saved values.
                CurrentEntity.Degorgement.NrPiece = brDegorgement.Value.NrPiece;
                CurrentEntity.Degorgement.MvtComptaMatId = brDegorgement.Value.MvtComptaMatId;
                // Insertion du "N° Mvt Stock"
                CurrentEntity.Degorgement.MvtStockId = brDegorgement.Value.MvtStockId;

                // On sauve ensuite le commentaire associé au degorgement
                brCourant.Merge(SauverCommentaire(CurrentEntity.Commentaire, CurrentEntity.Degorgement.Id));
            }

            //Mise à jour des autres services...
            if (CheckBusinessResult(brCourant))
            {
                // IsAdded tells a first save, which appends an entry to the navigation list, from
                // a later save, which replaces the existing entry.
                if (CurrentItem.IsAdded)
                {
                    Manager.AjouterElement(DegorgementVersListeNavigationTransformation(CurrentEntity));
                }
                else
                {
                    Manager.ModifierElement(DegorgementVersListeNavigationTransformation(CurrentEntity));
                }

                if (brCourant.IsSuccess)
                {
                    // Once saved, the entry drops from Modifiable to Accessible;
                    // DegorgementViewInstance_SetDefaultValues puts it back to Modifiable for a
                    // new entry.
                    DroitModificationSaisieRightType = RightType.Accessible;
                }

                CurrentItem.Degorgement.Refresh();
            }

            // The final outcome follows the merged result of the disgorging save and the comment
            // save.
            e.Success = brCourant.IsSuccess;
        }

        /// <summary>
        /// Suppression du Dégorgement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            //suppression du commentaire puis du mvt Degorgement
            if (CheckBusinessResult(SupprimerCommentaire(CurrentEntity.Degorgement.Id)) && CheckBusinessResult(ServiceProviderHelper<IDegorgementService>.Instance.SupprimerDegorgement(CurrentEntity.Degorgement.Id, ExoComptaNegociant)))
            {
                //Après la suppression du DegorgementId côté "serveur" il faut le faire côté "cache" Manager
                this.Manager.SupprimerElementCourant();
            }
        }

        /// <summary>
        /// Ouvre la dégorgement via la liste de navigation avec l'id en paramètre 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            //Changement d'une dégorgement
            //Suivant l'appli qui a saisi la Dégorgement on affiche soit une fiche en lecture seule soit une fiche en lecture/écriture
            if (ApplicationRules.EstERPAppliOrigineIdentiqueERPAppliSaisieCourante(e.Entity.AppliOrigineSaisie, ERPApplicationEnum.ERPGescovitiAppliGC))
            {
                //Dégorgement saisie depuis l'ERP
                e.Sucess = ChargerDegorgementParId(e.Entity.Id);
            }
            else
            {
                //Dégorgement saisie depuis une autre appli 
                //Pour consultation seulement, on ne charge que les données en provenance de la liste de navigation car elle ne peuvent pas être modifiées
                Manager.MoveCurrentTo(new Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUI() { Degorgement = DegorgementTransformation.EnteteMvtListeVersDegorgement(e.Entity) });
                // Loading from the navigation row makes no service call here, so it is always
                // reported as a success.
                e.Sucess = true;
            }

            // This runs after the current item has changed, because the visibilities are read from
            // CurrentItem.Degorgement.
            MettreAJourVisibilitesSaisieSelonAppliERP();
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks as selected the navigation row whose Id matches the disgorging being shown.
            if (GuidHelper.IsEqual(e.View.Entity.Id, CurrentItem.Degorgement.Id))
            {
                e.Selection = true;
            }
        }

        void SaisieDegorgModule_Initialize_ProduitBVDLies(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            //Override du filtre, on recherche tous les articles non supprimés
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            // After the defaults are applied, the lookup is narrowed to stock-managed products of
            // the bottled-cuvée list type.
            e.Params.AfficherProduitsNonGereStock = false;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.CuvTueEnBouteille;
        }

        /// <summary>
        /// Charge le dégorgement dont l'identifiant est passé en paramètre
        /// </summary>
        /// <param name="degorgementId"></param>
        /// <returns></returns>
        public bool ChargerDegorgementParId(Guid degorgementId)
        {
            // On a failed load the method returns false before changing the current item, so the
            // screen keeps showing the previous entry.
            BusinessResult<Degorgement> brDegorgement = ServiceProviderHelper<IDegorgementService>.Instance.ChargerDegorgement(degorgementId);
            if (!CheckBusinessResult(brDegorgement))
            {
                return false;
            }

            Degorgement degorgement = brDegorgement.Value;
            Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUI degorgementUI = new Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUI() { Degorgement = degorgement };

            // Reconstitution de la nomenclature de consommation à partir de la destination du dégorgement
            NomencConsoLigne ligne = new NomencConsoLigne();
            degorgementUI.Consommation = DegorgementRules.InitialiserEntiteConsommation(degorgement.SocieteId, degorgement.DepotId);
            degorgementUI.Consommation.Ligne.Add(ligne);
            ligne.Id = degorgement.Id;
            ligne.ProduitId = degorgement.DegorgementDestination.Produit.Id;
            ligne.CondiId = degorgement.DegorgementDestination.Produit.CondiId;
            // The bottle count is turned into a double because the consumption line stores its
            // quantity that way.
            ligne.Qt = (double)degorgement.DegorgementDestination.NbBouteilles;

            foreach (DegorgementFourniture fourniture in degorgement.DegorgementDestination.ListeDegorgementFourniture)
            {
                NomencConsoFourniture composant = new NomencConsoFourniture();
                ligne.Fourniture.Add(composant);
                composant.DepotId = fourniture.DepotId;
                composant.Id = fourniture.Id;
                composant.ProduitId = fourniture.ProduitId;
                composant.Qt = fourniture.Quantite;
                composant.UniteStockId = fourniture.UniteStockId;
                composant.QtDispo = fourniture.QuantiteDispo;
                composant.LotId = fourniture.LotId;
                composant.FournisseurId = fourniture.FournisseurId;
            }

            // This refreshes the liqueur list of the item shown before the switch, since
            // CurrentItem still refers to it until MoveCurrentTo runs below.
            if (CurrentItem != null && CurrentItem.Degorgement != null && CurrentItem.Degorgement.ListeDegorgementLiqueurMCRDetail != null)
            {
                CurrentItem.Degorgement.ListeDegorgementLiqueurMCRDetail.Refresh();
            }

            // The Id is set again after MoveCurrentTo, and the entry becomes read-only
            // (Accessible) once it has been loaded.
            Manager.MoveCurrentTo(degorgementUI);
            degorgementUI.Degorgement.Id = degorgement.Id;
            DroitModificationSaisieRightType = RightType.Accessible;

            // The comment is read for CurrentItem, so it has to be loaded after the move; a failed
            // comment load makes the whole load return false even though the entry is already
            // displayed.
            return CheckBusinessResult(ChargerCommentaire());
        }

        /// <summary>
        /// Transforme le dégorgement en élément de la liste de navigation
        /// </summary>
        /// <param name="degorgementATransformer"></param>
        /// <returns></returns>
        private static EnteteMvtListe DegorgementVersListeNavigationTransformation(Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.DegorgementUI degorgementATransformer)
        {
            EnteteMvtListe enteteMvt = new EnteteMvtListe();
            enteteMvt.Id = degorgementATransformer.Degorgement.Id;
            enteteMvt.Dt = degorgementATransformer.Degorgement.Dt;
            enteteMvt.NrPiece = degorgementATransformer.Degorgement.NrPiece;

            // Le libellé est limité à 50 caractères
            if (!string.IsNullOrEmpty(degorgementATransformer.Commentaire) && degorgementATransformer.Commentaire.Length > 50)
            {
                enteteMvt.Libelle = degorgementATransformer.Commentaire.Substring(0, 50);
            }
            else
            {
                enteteMvt.Libelle = degorgementATransformer.Commentaire;
            }

            enteteMvt.AppliOrigineSaisie = degorgementATransformer.Degorgement.AppliOrigineSaisie;
            return enteteMvt;
        }

        #endregion

        #endregion

        #region Membres accessibles par XAML binding

        /// <summary>
        /// Retourne l'identifiant de la société par défaut
        /// </summary>
        public System.Guid SocieteIdParDefaut { get; set; }

        /// <summary>
        /// Retourne l'identifiant du dépôt par défaut
        /// </summary>
        public System.Guid DepotIdParDefaut { get; set; }

        /// <summary>
        /// Retourne les informations du domaine
        /// </summary>
        private Lanlavik.GC.Common.InfosDomaine InfosDomaine
        {
            get
            {
                BusinessResult br;
                Lanlavik.GC.Common.InfosDomaine infosDomaine = InstanceFor<Lanlavik.GC.Common.CommonDataProvider>().InfosDomaineUIService.DonnerElement(out br);
                ThrowBusinessResult(br);
                return infosDomaine;
            }
        }


        /// <summary>
        /// Charge les paramètres utiles pour le module de saisie
        /// </summary>	
        public void ChargerParametres()
        {
            if (InfosDomaine != null)
            {
                SocieteIdParDefaut = InfosDomaine.SocieteId;
                DepotIdParDefaut = InfosDomaine.DepotId;
            }
        }

        /// <summary>
        /// Retourne si l'utilisateur a le droit d'accéder à plus d'un dépôt
        /// </summary>
        public Boolean AccesDepot
        {
            get
            {
                BusinessResult<IEnumerable<Depot>> brDepotListeBDGC = InstanceFor<DepotUIService>().DonnerListe();
                CheckBusinessResult(brDepotListeBDGC);

                // True only when the user can see more than one depot; the setter writes to
                // AccesDepotProperty, which this getter never reads.
                return brDepotListeBDGC.Value.Count() > 1;
            }
            set
            {
                SetValue(AccesDepotProperty, value);
            }
        }
        public static readonly ViewValueProperty<SaisieDegorgementModule, bool> AccesDepotProperty = new ViewValueProperty<SaisieDegorgementModule, bool>("AccesDepot");

        /// <summary>
        /// Retourne l'identifiant du dépôt de l'élément courant
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                if (CurrentItem != null)
                    return this.CurrentItem.Degorgement.DepotId;

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Retourne l'identifiant de la société de l'élément courant
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                if (CurrentItem != null)
                    return this.CurrentItem.Degorgement.SocieteId;

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Retourne l'entité Nomenclature de consommation
        /// </summary>
        public NomencConsoView NomencConsoView
        {
            get
            {
                if (CurrentItem == null)
                    return null;

                return CurrentItem.Consommation;
            }
        }

        /// <summary>
        /// Retourne un booleen signifiant que l'on veut afficher les quantites en HL dans la saisi des nomenclatures de consommation
        /// </summary>
        public Boolean ModeAffichageCondi
        {
            get { return false; }
        }

        /// <summary>
        /// Retourne ou définit la synthèse est en mode agrandi (true) ou réduit(false).
        /// </summary>
        public bool SyntheseExpanded { get; set; }

        #endregion

        #region INomencConsoView Members

        /// <summary>
        /// Retourne le message de suppression de la nomenclature de consommation
        /// </summary>
        public string MsgSuppressionNomenclature
        {
            get { return "GestionCom.Stock.SaisieDegorgementForm.ConfirmSupprNomenclature"; }
        }

        #endregion

        /// <summary>
        /// Retourne l'exercice comptable mat
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoComptaMat = null;
                // A null date makes .Value throw; when the lookup fails, null is returned and
                // passed on to the save and delete calls.
                BusinessResult<ExoComptaMat> brExo = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules.DonnerExoComptaNegociant(CurrentItem.Degorgement.SocieteId, CurrentItem.Degorgement.DepotId, CurrentItem.Degorgement.Dt.Value, FournisseurDonnee);
                if (CheckBusinessResult(brExo))
                    exoComptaMat = brExo.Value;
                return exoComptaMat;
            }
        }

        /// <summary>
        /// Retourne le fournisseur de données pour les règles de gestion des exercices vin spiritueux
        /// </summary>
        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // The data provider is created on the first read and then reused.
                if (_fournisseurDonnee == null)
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                return _fournisseurDonnee;
            }
        }

        #region commentaire
        /// <summary>
        /// Méthode qui initialise un contexte pour la sauvegarde/chargement des commentaires de la fiche de dégorgement
        /// </summary>
        /// <returns></returns>
        public static CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new CommentaireContexteUI
            {
                NomChampCle = "DegorgementId",
                NomChampCommentaire = "Commentaire",
                NomTable = "DegorgementCommentaire",
                SchemaBDD = "GCGestCom"
            };
        }
        /// <summary>
        /// Méthode qui sauvegarde un commentaire pour une fiche de dégorgement
        /// </summary>
        /// <param name="commentaire"></param>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        internal BusinessResult SauverCommentaire(String commentaire, Guid mvtId)
        {
            BusinessResult br = new BusinessResult();
            using (MemoryStream stream = new MemoryStream())
            {
                Commentaires commentaires = new Commentaires();
                CommentaireContexteUI contexte = InitialiserCommentaireContexte();
                // Only the comment field is sent; the key goes in the identifiers dictionary built
                // by CreerCommentaireStreamParameter.
                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, commentaire);

                CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                ResponseBase reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parameters);
                br.Merge(reponse.Br);
                CheckBusinessResult(br);
            }
            return br;
        }

        /// <summary>
        /// Supprime le commentaire associé à la dégorgement
        /// </summary>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        internal BusinessResult SupprimerCommentaire(Guid mvtId)
        {
            BusinessResult br = new BusinessResult();
            using (MemoryStream stream = new MemoryStream())
            {
                Commentaires commentaires = new Commentaires();
                CommentaireContexteUI contexte = InitialiserCommentaireContexte();
                CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                ResponseBase reponse = ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(parameters);
                br.Merge(reponse.Br);
                CheckBusinessResult(br);
            }
            return br;
        }

        /// <summary>
        /// Création du stream pour la sauvegarde ou chargement d'un commentaire
        /// </summary>
        /// <param name="commentaires"></param>
        /// <param name="stream"></param>
        /// <param name="contexte"></param>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid mvtId)
        {
            // The serializer leaves the stream positioned at its end, so it must be rewound before
            // the service reads it.
            new System.Runtime.Serialization.DataContractSerializer(typeof(Commentaires)).WriteObject(stream, commentaires);
            // Repositionnement au début du flux
            stream.Position = 0;
            CommentaireStreamParameters parameters = new CommentaireStreamParameters
            {
                IdentifiantsDescriptions = new Dictionary<String, Object> 
						                {{ 
							                contexte.NomChampCle, mvtId // Seulement ID obligatoire dans le dictionnaire
						                }},
                NomTable = contexte.NomTable,
                SchemaBdd = contexte.SchemaBDD,
                InStream = stream
            };
            return parameters;
        }

        /// <summary>
        /// On charge les commentaires associés à la fiche de dégorgement
        /// </summary>
        /// <returns></returns>
        private BusinessResult ChargerCommentaire()
        {
            BusinessResult opResult = new BusinessResult();

            BusinessResult<String> resultatChargementCommentaire = ChargerCommentaire(CurrentItem.Degorgement.Id);

            opResult.Merge(resultatChargementCommentaire);

            if (!CheckBusinessResult(resultatChargementCommentaire))
            {
                return opResult;
            }

            CurrentItem.SetValueWithoutEdit(DegorgementUIView.CommentaireProperty, resultatChargementCommentaire.Value);

            return opResult;
        }

        /// <summary>
        /// Méthode de chargement du commentaire d'une fiche de dégorgement via streaming
        /// </summary>
        /// <param name="mvtId"></param>
        /// <returns></returns>
        internal BusinessResult<String> ChargerCommentaire(Guid mvtId)
        {
            BusinessResult<String> bResult = new BusinessResult<string>();
            using (MemoryStream stream = new MemoryStream())
            {
                Commentaires commentaires = new Commentaires();
                CommentaireContexteUI contexte = InitialiserCommentaireContexte();
                // An empty entry names the field to read back.
                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");

                CommentaireStreamParameters parameters = CreerCommentaireStreamParameter(commentaires, stream, contexte, mvtId);
                using (StreamResponse rsp = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameters))
                {
                    var dataContract = CommentairesStreamingHelper.LireReponse(rsp.Stream);
                    bResult.Merge(rsp.Br);

                    //--> Commentaire chargé
                    if (CheckBusinessResult(bResult))
                    {
                        // The value is left null when the answer is empty or the comment is empty.
                        if (dataContract.ValeursCommentaires.Count > 0 && !string.IsNullOrEmpty(dataContract.ValeursCommentaires[contexte.NomChampCommentaire]))
                        {
                            bResult.Value = dataContract.ValeursCommentaires[contexte.NomChampCommentaire];
                        }
                    }
                }
            }
            return bResult;
        }
        #endregion

        #region spécifique impression
        /// <summary>
        ///  Expose <see cref="ImprimerCommandProperty"/>.
        /// </summary>
        public Lanlavik.Windows.Input.ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }
        public static readonly ViewCommandProperty<SaisieDegorgementModule> ImprimerCommandProperty = new ViewCommandProperty<SaisieDegorgementModule>("ImprimerCommand", ImprimerCommandProperty_Execute, ImprimerCommandProperty_CanExecute, CanExecuteTrigger.IsValidChanged);

        private static void ImprimerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieDegorgementModule> e)
        {
            // Printing needs an entry from this application, and either a saved piece number or a
            // screen that is not being edited.
            e.CanExecute = e.EntityView.EstImpressionExportAccessible && ((e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Degorgement != null && e.EntityView.CurrentItem.Degorgement.NrPiece != 0) || e.EntityView.EditState != Lanlavik.Data.EditState.Editing);
        }

        /// <summary>
        /// Méthode pour le Rendu du bordereau; permet également d'accder à la sauvegarde automatisée des Pdf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieDegorgementModule> e)
        {
            // Contrôle des droits en édition
            if (DroitsRules.PossedeDroit(e.EntityView.CodeFonctionnaliteedition))
            {
                // Vérifier que record pas nécessaire avant d'imprimer
                // Retournera la valeur de encore à false si l'utilisateur refuse
                Boolean encore = true;
                if (e.EntityView.IsRecordable)
                {
                    // Pending changes are saved first; if that save is refused or fails, nothing
                    // is printed.
                    encore = e.EntityView.Manager.SaveExecutedDefault(e.EntityView);
                }

                //Création de l'impression
                if (encore)
                {
                    BusinessResult br;
                    EntrepriseFacturante ef = e.EntityView.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(e.EntityView.CurrentItemSocieteId, out br);
                    // Printing needs the billing company of the entry's company, whose legal name
                    // and file code go on the slip.
                    if (ef != null && e.EntityView.CheckBusinessResult(br))
                    {
                        String sSociete = EntrepriseFacturanteRules.DonnerRaisonSociale(ef);
                        using (var ispr4DLL = new Lanlavik.GC.GestionCom.Stock.Impressions.ImpressionDegorgement())
                        {
                            e.EntityView.CheckBusinessResult(ispr4DLL.Imprimer((Guid?)e.EntityView.CurrentItem.Degorgement.Id, ef.Dossier.Code, sSociete));
                        }
                    }

                }
            }
        }
        #endregion
    }
}
