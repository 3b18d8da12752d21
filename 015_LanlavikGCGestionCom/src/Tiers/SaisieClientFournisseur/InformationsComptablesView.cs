namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using Lanlavik.Compta.External.ComptaGenerale.ParametresGeneraux.Comptes;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.ExternalServices;
    using Lanlavik.GC.Common.Proxy;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.GC.GestionCom.Compta;
    using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Couche graphique des informations comptables sur les tiers.
    /// </summary>
    public class InformationsComptablesView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsComptables>
    {
        /// <summary>
        /// Visibilité de la case primeur.
        /// </summary>
        public static readonly ViewValueProperty<InformationsComptablesView, Visibility> VisibilitePrimeurProperty = new ViewValueProperty<InformationsComptablesView, Visibility>("VisibilitePrimeur");

        /// <summary>
        /// Gets ou sets l'instance du compte central (clef).
        /// </summary>
        public static readonly ViewValueProperty<InformationsComptablesView, Lanlavik.Data.EntityKey> CompteCentralisateurKeyProperty = new ViewValueProperty<InformationsComptablesView, Lanlavik.Data.EntityKey>("CompteCentralisateurKey", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.PropagateChanges);

        /// <summary>
        /// Gets ou sets l'instance du compte primeur (clef).
        /// </summary>
        public static readonly ViewValueProperty<InformationsComptablesView, Lanlavik.Data.EntityKey> CompteCentralisateurPrimeurKeyProperty = new ViewValueProperty<InformationsComptablesView, Lanlavik.Data.EntityKey>("CompteCentralisateurPrimeurKey", Lanlavik.Windows.Data.PropertyDescription.ViewPropertyOptions.PropagateChanges);

        #region Mises à jour

        /// <summary>
        /// Visibilité auto-liquidation.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsComptables>.ViewValueProperty<InformationsComptablesView, Visibility> VisibiliteAutoLiquidationProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.InformationsComptables>.ViewValueProperty<InformationsComptablesView, Visibility>("VisibiliteAutoLiquidation");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView> InformationsComptablesViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, System.Nullable<bool>> AutoLiquidationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, System.Nullable<bool>>("AutoLiquidation");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string> CompteCentralisateurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string>("CompteCentralisateur");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string> CompteCentralisateurPrimeurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string>("CompteCentralisateurPrimeur");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string> CompteComptableProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, string>("CompteComptable");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, System.Guid>("IdFictifOutils");
        #endregion

        /// <summary>
        /// Initialise les événements et les contraintes de saisie des propriétés.
        /// </summary>
        static InformationsComptablesView()
        {
            InformationsComptablesViewInstance.Initialized += InformationsComptablesViewInstance_Initialized;
            CompteCentralisateurKeyProperty.Changed += CompteCentralisateurKeyProperty_Changed;
            CompteCentralisateurPrimeurKeyProperty.Changed += CompteCentralisateurPrimeurKeyProperty_Changed;
            CompteComptableProperty.Changing += CompteComptableProperty_Changing;
            CompteCentralisateurKeyProperty.Changing += CompteCentralisateurKeyProperty_Changing;
            CompteCentralisateurPrimeurKeyProperty.Changing += CompteCentralisateurPrimeurKeyProperty_Changing;

            CompteComptableProperty.CharacterCasing = CharacterCasing.Upper;
            CompteComptableProperty.MaxLength = CommonCst.TailleDonnees.COMPTE_TAILLE;
            CompteComptableProperty.FilterChar = Lanlavik.GC.GestionCom.Compta.ComptaCst.CaracteresAutorisesCompte;
            CompteComptableProperty.FilterCharMode = default(Lanlavik.Windows.Controls.FilterCharMode);
        }

        /// <summary>
        /// Initialise une nouvelle instance de la <see cref="InformationsComptablesView" />class.
        /// </summary>
        public InformationsComptablesView()
        {
            ////Req3419
            ////On doit initialiser les comptes avec le bands associé au tiers sélectionné (client, fournisseur,)
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<CompteLookupModule, Compte, CompteView, Lanlavik.Data.EntityKey, CompteParams, CompteParamsView>.LookupEvents[CompteCentralisateurKeyProperty].Initialize += this.InformationsComptablesView_Initialize;

            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<CompteLookupModule, Compte, CompteView, Lanlavik.Data.EntityKey, CompteParams, CompteParamsView>.LookupEvents[CompteCentralisateurPrimeurKeyProperty].Initialize += this.InformationsComptablesViewPrimeur_Initialize;
        }

        /// <summary>
        /// Permet d'initialiser les paramètres pour l'ouverture des lookups de compte centralisateur et primeur
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Les paramètres transmis à l'initialisation du lookup.</param>
        private void InformationsComptablesViewPrimeur_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<CompteParams> e)
        {
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(e.Params);
            e.Params.IntervalleCompte = IntervalleCompteEnum.CompteCentralisateurPrimeur;
        }

        /// <summary>
        /// Lors du changement du compte primeur
        /// </summary>
        /// <param name="sender">Source de l'événement</param>
        /// <param name="e">Les arguments du changement du compte primeur</param>
        private static void CompteCentralisateurPrimeurKeyProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, Lanlavik.Data.EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                e.EntityView.CompteCentralisateurPrimeur = e.CurrentValue["NumeroCompte"].ToString();
            }
            else
            {
                e.EntityView.CompteCentralisateurPrimeur = string.Empty;
            }
        }

        /// <summary>
        /// Lors de l'initialisation de l'instance de la vue.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Les arguments.</param>
        private static void InformationsComptablesViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView> e)
        {
            ClientFournisseurUIRules.MettreAJourInformationsComptable(e.EntityView);

            // Si logiciel viticole on affiche le primeur
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole &&
                e.EntityView.TypeTiers != TypeTiersEnum.Salarie)
            {
                e.EntityView.VisibilitePrimeur = Visibility.Visible;
            }
            else
            {
                e.EntityView.VisibilitePrimeur = Visibility.Collapsed;
            }

            if (e.EntityView.TypeTiers != TypeTiersEnum.Salarie &&
                !ApplicationRules.EstApplicationAutonomeSansCompta(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
            {
                var paramGen = e.EntityView.Module.InstanceFor(ParamGenComptaUIService.DefaultDescription).DonnerElementAvecInfosCompta();

                if (e.EntityView.CheckBusinessResult(paramGen) &&
                    paramGen.Value.AutoliquidationTVA)
                {
                    e.EntityView.VisibiliteAutoLiquidation = Visibility.Visible;
                }
                else
                {
                    e.EntityView.VisibiliteAutoLiquidation = Visibility.Collapsed;
                }
            }
            else
            {
                e.EntityView.VisibiliteAutoLiquidation = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Vérifie que le compte comptable n'est ni le compte primeur, ni le compte centralisateur
        /// </summary>
        /// <param name="sender">L'objet source</param>
        /// <param name="e">Les informations du changement de valeur en argument</param>
        private static void CompteComptableProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, SaisieClientFournisseur.InformationsComptablesView, string> e)
        {
            if (ApplicationRules.EstApplicationAutonomeSansCompta(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
            {
                return;
            }

            var result = new Lanlavik.Data.BusinessResult();
            if (!string.IsNullOrEmpty(e.CurrentValue))
            {
                var resultExterne = ServiceProvider.Instance.GetService<ICompteServiceV1>().EstCompteMouvemente(ExternalServicesHelper.ExternalContextV1, UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier, e.CurrentValue);
                if (resultExterne.IsSuccess && resultExterne.Value == true)
                {
                    result.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteMouvemente, BusinessErrorResGestionCom.ClientFournisseur.CompteMouvemente, e.ProposedValue);
                }
                else
                {
                    result.Merge(Lanlavik.Data.BusinessResultHelper.CreateFrom(resultExterne, BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant));
                }
            }

            if (!string.IsNullOrEmpty(e.ProposedValue) && result.IsSuccess)
            {
                if (StringHelperGc.CompareChainesSansCasseSensitive(e.EntityView.CompteCentralisateur, e.ProposedValue))
                {
                    result.AddError(() => e.EntityView.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateur, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateur);
                }

                if (StringHelperGc.CompareChainesSansCasseSensitive(e.EntityView.CompteCentralisateurPrimeur, e.ProposedValue))
                {
                    result.AddError(() => e.EntityView.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur);
                }

                var intervalleTiers = ComptaUIRules.VerifierAppartenanceIntervalleCompte(null, e.ProposedValue, Lanlavik.GC.GestionCom.Compta.ComptaCst.IntervalleCompte.IntervalleTiers);
                result.Merge(intervalleTiers);
                if (result.IsSuccess && !intervalleTiers.Value)
                {
                    result.AddError(() => e.EntityView.CompteComptable, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableIntervalleTiers, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableIntervalleTiers);
                }

                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta)
                {
                    var resultExterne = ServiceProvider.Instance.GetService<ICompteServiceV1>().EstCompteMouvemente(ExternalServicesHelper.ExternalContextV1, UIContextBase<InfosDossierUIContext>.DefaultContext.CodeDossier, e.ProposedValue);
                    if (resultExterne.IsSuccess && resultExterne.Value == true)
                    {
                        result.AddWarning(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteDejaMouvemente, BusinessErrorResGestionCom.ClientFournisseur.CompteDejaMouvemente, e.ProposedValue);
                    }
                    else
                    {
                        result.Merge(Lanlavik.Data.BusinessResultHelper.CreateFrom(resultExterne, BusinessErrorKindsGestionCom.ListeParamComptable.CompteInexistant));
                    }
                }
            }

            e.EntityView.CheckBusinessResult(result);
        }

        /// <summary>
        /// Check the primary centralizing account.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The updatable property changing event arguments.</param>
        private static void CompteCentralisateurPrimeurKeyProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, Lanlavik.Data.EntityKey> e)
        {
            if (e.ProposedValue != null)
            {
                var result = new Lanlavik.Data.BusinessResult();

                if (!StringHelperGc.ContientUniquementChiffre(e.ProposedValue["NumeroCompte"].ToString()))
                {
                    result.AddWarning<Lanlavik.Data.EntityKey>(() => e.EntityView.CompteCentralisateurPrimeurKey, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurAvecLettre, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurAvecLettre);
                }

                if (StringHelperGc.CompareChainesSansCasseSensitive(e.EntityView.CompteComptable, e.ProposedValue["NumeroCompte"].ToString()))
                {
                    result.AddWarning(() => e.EntityView.CompteCentralisateurPrimeurKey, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur);
                }

                var intervalleTiers = ComptaUIRules.VerifierAppartenanceIntervalleCompte(null, e.ProposedValue["NumeroCompte"].ToString(), Lanlavik.GC.GestionCom.Compta.ComptaCst.IntervalleCompte.IntervalleTiers);
                if (!intervalleTiers.IsSuccess || !intervalleTiers.Value)
                {
                    e.BusinessResult.AddError(() => e.EntityView.CompteCentralisateurPrimeurKey, BusinessErrorKindsGestionCom.ListeParamComptable.RadicalIntervalleTiers, BusinessErrorResGestionCom.ListeParamComptable.RadicalIntervalleTiers);
                }

                e.EntityView.CheckBusinessResult(result);
                ControlerCompteCentralisateur(e);
            }
        }

        /// <summary>
        /// Check the centralizing account.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The updatable property changing event arguments.</param>
        private static void CompteCentralisateurKeyProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, Lanlavik.Data.EntityKey> e)
        {
            if (e.ProposedValue != null)
            {
                var result = new Lanlavik.Data.BusinessResult();

                if (!StringHelperGc.ContientUniquementChiffre(e.ProposedValue["NumeroCompte"].ToString()))
                {
                    result.AddError<Lanlavik.Data.EntityKey>(() => e.EntityView.CompteCentralisateurKey, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurAvecLettre, BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurAvecLettre);
                }

                if (StringHelperGc.CompareChainesSansCasseSensitive(e.EntityView.CompteComptable, e.ProposedValue["NumeroCompte"].ToString()))
                {
                    result.AddError(() => e.EntityView.CompteCentralisateurKey, BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateur, BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateur);
                }

                e.EntityView.CheckBusinessResult(result);
                ControlerCompteCentralisateur(e);
            }
        }

        /// <summary>
        /// Controle le compte centralisateur.
        /// </summary>
        /// <param name="e">Changement des valeurs.</param>
        private static void ControlerCompteCentralisateur(Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, Lanlavik.Data.EntityKey> e)
        {
            var module = e.EntityView.Module as IComptaUIRulesDataProvider;
            if (module != null)
            {
                var compte = new Compte()
                {
                    NumeroCompte = e.ProposedValue["NumeroCompte"].ToString(),
                    Exercice = (int)e.ProposedValue["Exercice"],
                    Societe = (Guid)e.ProposedValue["Societe"]
                };

                e.BusinessResult.Merge(ComptaUIRules.ControlerCompteCentralisateurTiers(compte, module));
            }
        }

        /// <summary>
        /// Handles the Initialize event of the CompteParamsView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{TExtent}" /> instance containing the event data.</param>
        private void InformationsComptablesView_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<CompteParams> e)
        {
            ////Req3419
            ////On doit initialiser les comptes avec le bands associé au tiers sélectionné (client, fournisseur,)
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(e.Params);
            if (this.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.CompteCentralisateurFournisseur;
            }
            else
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.CompteCentralisateurClient;
            }
        }

        /// <summary>
        /// Handles the Changed event of the CompteCentralisateur control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private static void CompteCentralisateurKeyProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.InformationsComptables, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.InformationsComptablesView, Lanlavik.Data.EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                e.EntityView.CompteCentralisateur = e.CurrentValue["NumeroCompte"].ToString();
            }
            else
            {
                e.EntityView.CompteCentralisateur = string.Empty;
            }
        }

        #region Visibilite des champs suivant le type de tiers

        /// <summary>
        /// Gets visibilité de la case à cocher Primeur.
        /// </summary>
        public Visibility VisibilitePrimeur
        {
            get
            {
                return this.GetValue(VisibilitePrimeurProperty);
            }

            set
            {
                this.SetValue(VisibilitePrimeurProperty, value);
            }
        }
        #endregion

        public Lanlavik.Data.EntityKey CompteCentralisateurKey
        {
            get
            {
                return this.GetValue(CompteCentralisateurKeyProperty);
            }

            set
            {
                this.SetValue(CompteCentralisateurKeyProperty, value);
            }
        }

        public Lanlavik.Data.EntityKey CompteCentralisateurPrimeurKey
        {
            get
            {
                return this.GetValue(CompteCentralisateurPrimeurKeyProperty);
            }

            set
            {
                this.SetValue(CompteCentralisateurPrimeurKeyProperty, value);
            }
        }

        #region Visibilite des champs suivant le type de tiers

        /// <summary>
        /// Gets visibilité de la case à cocher auto-liquidation.
        /// </summary>
        public Visibility VisibiliteAutoLiquidation
        {
            get
            {
                return this.GetValue(VisibiliteAutoLiquidationProperty);
            }

            set
            {
                this.SetValue(VisibiliteAutoLiquidationProperty, value);
            }
        }

        /// <summary>
        /// Gets le type du tiers.
        /// </summary>
        public Lanlavik.GC.GestionCom.Tiers.TypeTiersEnum TypeTiers
        {
            get
            {
                return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
            }
        }
        #endregion

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> AutoLiquidation
        {
            get
            {
                return this.GetValue(AutoLiquidationProperty);
            }

            set
            {
                this.SetValue(AutoLiquidationProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteCentralisateur
        {
            get
            {
                return this.GetValue(CompteCentralisateurProperty);
            }

            set
            {
                this.SetValue(CompteCentralisateurProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteCentralisateurPrimeur
        {
            get
            {
                return this.GetValue(CompteCentralisateurPrimeurProperty);
            }

            set
            {
                this.SetValue(CompteCentralisateurPrimeurProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteComptable
        {
            get
            {
                return this.GetValue(CompteComptableProperty);
            }

            set
            {
                this.SetValue(CompteComptableProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return this.GetValue(IdFictifOutilsProperty);
            }

            set
            {
                this.SetValue(IdFictifOutilsProperty, value);
            }
        }
    }
}
