namespace Lanlavik.GC.GestionCom.Tiers
{
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Linq;
    using System.Windows.Controls;

    /// <summary>
    /// Shortened representation of the <see cref="CompteBancaireUI"/> easily consumable from a view using WPF Bindings.
    /// </summary>
    public class CompteBancaireUIView : Lanlavik.Windows.Data.EntityViewBase<CompteBancaireUI>
    {
        #region "Static properties"

        /// <summary>
        /// Static representation of the Cloture property
        /// </summary>
        public static readonly ViewValueProperty<CompteBancaireUI, CompteBancaireUIView, bool> ClotureProperty;

        /// <summary>
        /// Static representation of the IbanPourSaisieMasque property
        /// </summary>
        public static readonly ViewValueProperty<CompteBancaireUI, CompteBancaireUIView, string> IbanPourSaisieMasqueProperty;

        #endregion

        #region "EntityInstance Property"

        /// <summary>
        /// Static representation of the CompteBancaireUI Instance property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CompteBancaireUI, CompteBancaireUIView> CompteBancaireUIViewInstance;

        /// <summary>
        /// Static representation of the Actif property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Nullable<bool>> ActifProperty;

        /// <summary>
        /// Static representation of the Defaut property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Nullable<bool>> DefautProperty;

        /// <summary>
        /// Static representation of the Id property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Guid> IdProperty;

        /// <summary>
        /// Static representation of the CompteBancaireCFGIP property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<CompteBancaireUI, CompteBancaireUIView, CompteBancaire, CompteBancaireView> CompteBancaireCFGIPProperty;
        #endregion

        #region "Constructors"

        /// <summary>
        /// Initializes static members of the <see cref="CompteBancaireUIView"/> class.
        /// </summary>
        static CompteBancaireUIView()
        {
            ClotureProperty = new ViewValueProperty<CompteBancaireUI, CompteBancaireUIView, bool>(
                "Cloture"
                );

            IbanPourSaisieMasqueProperty = new ViewValueProperty<CompteBancaireUI, CompteBancaireUIView, string>(
                "IbanPourSaisieMasque"
                );

            CompteBancaireUIViewInstance = new EntityInstanceProperty<CompteBancaireUI, CompteBancaireUIView>(
                );

            ActifProperty = new EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Nullable<bool>>(
                "Actif"
                );

            DefautProperty = new EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Nullable<bool>>(
                "Defaut"
                );

            IdProperty = new EntityValueProperty<CompteBancaireUI, CompteBancaireUIView, System.Guid>(
                "Id"
                );

            CompteBancaireCFGIPProperty = new EntityReferenceProperty<CompteBancaireUI, CompteBancaireUIView, CompteBancaire, CompteBancaireView>(
                "CompteBancaireCFGIP"
                );

            CompteBancaireUIViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<CompteBancaireUI, CompteBancaireUIView>>(CompteBancaireUIViewInstance_SetDefaultValues);

            CompteBancaireUIViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<CompteBancaireUI, CompteBancaireUIView>>(CompteBancaireUIViewInstance_Initialized);

            CompteBancaireUIViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<CompteBancaireUI, CompteBancaireUIView>>(CompteBancaireUIViewInstance_Validating);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompteBancaireUIView"/> class.
        /// </summary>
        public CompteBancaireUIView()
        {
            CompteBancaireView.CodeBanqueProperty.MaxLength = CommonCst.TailleDonnees.ETABILISSEMENT_TAILLE;
            CompteBancaireView.CodeGuichetProperty.MaxLength = CommonCst.TailleDonnees.CODE_GUICHET_TAILLE;
            CompteBancaireView.NumeroCompteProperty.MaxLength = CommonCst.TailleDonnees.NUM_COMPTE_TAILLE;
            CompteBancaireView.CleRibProperty.MaxLength = CommonCst.TailleDonnees.CLE_RIB_TAILLE;
            CompteBancaireView.DomiciliationProperty.MaxLength = CommonCst.TailleDonnees.DOMICILIATION_TAILLE;
            CompteBancaireView.IbanProperty.MaxLength = CommonCst.TailleDonnees.IBAN_TAILLE;
            CompteBancaireView.CodeBicProperty.MaxLength = CommonCst.TailleDonnees.CODE_BIC_TAILLE;
            CompteBancaireView.TitulaireProperty.MaxLength = CommonCst.TailleDonnees.TITULAIRE_COMPTE_TAILLE;

            CompteBancaireView.CodeBanqueProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.CodeGuichetProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.NumeroCompteProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.CleRibProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.DomiciliationProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.IbanProperty.CharacterCasing = CharacterCasing.Upper;
            CompteBancaireView.CodeBicProperty.CharacterCasing = CharacterCasing.Upper;
            ReferenceUniqueMandatView.NumeroProperty.MaxLength = CommonCst.TailleDonnees.NUM_RUM_TAILLE;
            ReferenceUniqueMandatView.NumeroProperty.CharacterCasing = CharacterCasing.Upper;

            CompteBancaireView.CodeBanqueProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
            CompteBancaireView.CodeGuichetProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
            CompteBancaireView.NumeroCompteProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
            CompteBancaireView.CleRibProperty.FilterChar = CommonCst.CARACTERES_CHIFFRE;
            CompteBancaireView.IbanProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
            CompteBancaireView.CodeBicProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;

            CompteBancaireView.CodeBanqueProperty.Changed += this.CodeBanqueProperty_Changed;
            CompteBancaireView.CodeGuichetProperty.Changed += this.CodeGuichetProperty_Changed;
            CompteBancaireView.NumeroCompteProperty.Changed += this.NumeroCompteProperty_Changed;
            CompteBancaireView.CleRibProperty.Changed += this.CleRibProperty_Changed;
            IbanPourSaisieMasqueProperty.Changed += this.IbanPourSaisieMasqueProperty_Changed;
        }

        #endregion

        #region EntityInstanceProperty Events"
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        private static void CompteBancaireUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
        {
            CompteBancaireRulesUI.Initialiser(e.NewEntity);

            e.NewEntity.Actif = true;
        }

        /// <summary>
        /// Implement actions to do when the new instance is initialized.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        private static void CompteBancaireUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
        {
            e.EntityView.IbanPourSaisieMasque = e.EntityView.CompteBancaireCFGIP.Iban;
            e.EntityView.Cloture = !e.EntityView.Actif.GetValueOrDefault();
        }

        /// <summary>
        /// Implement the default validation actions for the EntityViewBase instance fields. 
        /// If a new instance is created this method is called if SetDefaultValues as no subscribers or one subscriber but the new instance still exists.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        private static void CompteBancaireUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CompteBancaireUI, CompteBancaireUIView> e)
        {
            BusinessResult businessResult = BanquesUIRules.ControlerBanques(e.EntityView);
            if (businessResult.IsSuccess)
            {
                bool controlerDonneesBanquesTermine = false;
                if (!string.IsNullOrWhiteSpace(e.EntityView.CompteBancaireCFGIP.CodeGuichet)
                     && !string.IsNullOrWhiteSpace(e.EntityView.CompteBancaireCFGIP.CodeBanque)
                     && !string.IsNullOrWhiteSpace(e.EntityView.CompteBancaireCFGIP.NumeroCompte))
                {
                    string cleRIBCalcule = CompteBancaireRules.CalculerCleRIB(
                       e.EntityView.CompteBancaireCFGIP.CodeBanque,
                       e.EntityView.CompteBancaireCFGIP.CodeGuichet,
                       e.EntityView.CompteBancaireCFGIP.NumeroCompte);

                    if (cleRIBCalcule != e.EntityView.CompteBancaireCFGIP.CleRib)
                    {
                        if (DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Tiers.Erreur.Banques.CleRibIncorrecte", e.EntityView.CompteBancaireCFGIP.CleRib, cleRIBCalcule), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                        {
                            e.EntityView.CompteBancaireCFGIP.CleRib = cleRIBCalcule;
                        }
                        else
                        {
                            controlerDonneesBanquesTermine = true;
                        }
                    }
                }
                else
                {
                    controlerDonneesBanquesTermine = true;
                }

                if (controlerDonneesBanquesTermine)
                {
                    businessResult.Merge(BanquesUIRules.ControlerMettreAjourPaysBanques(e.EntityView));
                }
            }

            e.EntityView.CheckBusinessResult(businessResult);
        }
        #endregion

        #region "Properties"

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        public bool Cloture
        {
            get
            {
                return this.GetValue<bool>(ClotureProperty);
            }

            set
            {
                this.SetValue<bool>(ClotureProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        public string IbanPourSaisieMasque
        {
            get
            {
                return this.GetValue<string>(IbanPourSaisieMasqueProperty);
            }

            set
            {
                this.SetValue<string>(IbanPourSaisieMasqueProperty, value);
            }
        }

        #endregion

        #region "Business Actions"

        /// <summary>
        /// Modifie la clé Rib de tout le temps des postes saisis
        /// </summary>
        /// <param name="sender">objet emettant l'evenement</param>
        /// <param name="e">l'evenement</param>
        private void CleRibProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaire, CompteBancaireView, string> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser || (!string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CodeBic) && !string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.Iban)))
            {
                BanquesUIRules.GenererIBAN(this);
            }

            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser && string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CodeBic) && string.IsNullOrWhiteSpace(e.OldValue))
            {
                this.CheckBusinessResult(this.GenererCodeBIC());
            }
        }

        /// <summary>
        /// Modifie le numero de compte, genere le Rib avec les nouvelles données et recharge le pays si necessaire
        /// </summary>
        /// <param name="sender">objet emettant l'evenement</param>
        /// <param name="e">l'evenement</param>
        private void NumeroCompteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaire, CompteBancaireView, string> e)
        {
            e.EntityView.CleRib = CompteBancaireRules.CalculerCleRIB(e.EntityView.CodeBanque, e.EntityView.CodeGuichet, e.EntityView.NumeroCompte);
            BanquesUIRules.GenererIBAN(this);

            if (string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CodeBic) && string.IsNullOrWhiteSpace(e.OldValue))
            {
                this.CheckBusinessResult(this.GenererCodeBIC());
            }
        }

        /// <summary>
        /// Modifie le code guichet, Genere le Rib
        /// </summary>
        /// <param name="sender">objet emettant l'evenement</param>
        /// <param name="e">l'evenement</param>
        private void CodeGuichetProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaire, CompteBancaireView, string> e)
        {
            BanquesUIRules.GenererIBAN(this);
            this.CheckBusinessResult(this.GenererCodeBIC());
        }

        /// <summary>
        /// Modifie le code banque, genere le Rib avec les nouvelles données et recharge le pays si necesaire
        /// </summary>
        /// <param name="sender">objet emettant l'evenement</param>
        /// <param name="e">l'evenement</param>
        private void CodeBanqueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaire, CompteBancaireView, string> e)
        {
            BanquesUIRules.GenererIBAN(this);
            this.CheckBusinessResult(this.GenererCodeBIC());
        }

        /// <summary>
        /// Deal with the <see cref="IbanPourSaisieMasqueProperty"/> property changed event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Property changed event arguments</param>
        private void IbanPourSaisieMasqueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CompteBancaireUI, CompteBancaireUIView, string> e)
        {
            if (e.EntityView != this)
                return;

            if (!e.EntityView.CompteBancaireCFGIP.IsEditing)
            {
                e.EntityView.CompteBancaireCFGIP.BeginEdit();
            }

            if (!e.CurrentValue.IsNullOrEmpty())
            {
                this.CompteBancaireCFGIP.Iban = e.CurrentValue.Replace(".", string.Empty).Replace("_", string.Empty).Replace(" ", string.Empty);
            }
            else
            {
                this.CompteBancaireCFGIP.Iban = null;
            }

            if (string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.Iban))
            {
                this.IbanPourSaisieMasque = string.Empty;
            }

            // Termine la gestion de la saisie de l'iban
            BusinessResult businessResult = new BusinessResult();
            businessResult.Merge(BanquesUIRules.ControlerMettreAjourPaysBanques(this));
            if (businessResult.IsSuccess && e.PropertyChangeTrigger == PropertyChangeTrigger.ByUser)
            {
                businessResult.Merge(BanquesUIRules.VerifierCleIBAN(this));
            }

            // Mise à jour des messages de validation
            this.CheckBusinessResult(businessResult);
        }

        #endregion

        #region "Service methods"

        /// <summary>
        /// Génère le code BIC à partir du codeBanque et du code Guichet
        /// </summary>
        /// <returns>résultat de l'action</returns>
        private BusinessResult GenererCodeBIC()
        {
            BusinessResult resultat = new BusinessResult();
            if (!string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CodeBanque)
                 && !string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CodeGuichet)
                 && !string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.NumeroCompte)
                 && !string.IsNullOrWhiteSpace(this.CompteBancaireCFGIP.CleRib))
            {
                BusinessResult<string> businessResult = ServiceProviderHelper<ICompteBancaireService>.Instance.DonnerCodeBic(this.CompteBancaireCFGIP.CodeBanque, this.CompteBancaireCFGIP.CodeGuichet);
                this.CompteBancaireCFGIP.CodeBic = string.IsNullOrWhiteSpace(businessResult.Value) ? string.Empty : businessResult.Value;
                resultat.Merge(businessResult);
            }

            return resultat;
        }

        #endregion

        #region AccessRestriction
        /// <summary>
        /// Bloqueage par défaut du composant Right5UserControl associé
        /// </summary>
        [DependOn("Cloture")]
        public RightType AccessDefaut
        {
            get { return this.Cloture ? RightType.ReadOnly : RightType.FullAccess; }
        }
        #endregion

        #region "Internal properties"

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Actif
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ActifProperty);
            }

            set
            {
                this.SetValue<System.Nullable<bool>>(ActifProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Defaut
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(DefautProperty);
            }

            set
            {
                this.SetValue<System.Nullable<bool>>(DefautProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }

            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the bound property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public CompteBancaireView CompteBancaireCFGIP
        {
            get
            {
                return this.GetValue<CompteBancaireView>(CompteBancaireCFGIPProperty);
            }
        }

        #endregion
    }
}
