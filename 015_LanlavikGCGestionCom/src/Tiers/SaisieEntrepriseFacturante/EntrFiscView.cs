namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    using Lanlavik.Data;
    using Lanlavik.Data.Description;
    using Lanlavik.Data.Internal;
    using Lanlavik.GC.ComptaMat;
    using Lanlavik.GC.Common;
    using Common = global::Lanlavik.GC.Common;
    using Lanlavik.GC.Common.UI;
    using Lanlavik.GC.ComptaMat.Parametre;
    using System;
    using Lanlavik.Windows;
    using Lanlavik.Rights;
    using System.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System.CodeDom.Compiler;

    /// <summary>
    /// <para><b>EntrFiscView</b> est la classe qui représente la vue de l'entité <see cref="EntrFisc" /></para>
    /// <para><b>Responsibilities:</b></para>
    /// <list type="bullet">
    /// <item>
    /// <description>Définir les propriétés de <see cref="EntrFisc" />, visibles dans l'IHM</description>
    /// </item>
    /// </list>
    /// </summary>
    public class EntrFiscView : EntityViewBase<EntrFisc>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public EntrFiscView()
        {
            NrCVIProperty.MaxLength = CommonCst.TailleDonnees.NR_CVI;
            NrAcciseProperty.MaxLength = CommonCst.TailleDonnees.NR_ACCISE;
            NrIdentInterProfProperty.MaxLength = CommonCst.TailleDonnees.NR_INTERPROFESSION;
        }

        /// <summary>
        /// Constructeur statique
        /// </summary>
        static EntrFiscView()
        {
            StatutDeclarantProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, ParametreCst.StatutDeclarantEnum>>(StatutDeclarantProperty_Changed);

            EntrFiscViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<EntrFisc, EntrFiscView>>(EntrFiscViewInstance_Validating);
            EntrFiscViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<EntrFisc, EntrFiscView>>(EntrFiscViewInstance_SetDefaultValues);
        }
        #region Gestion évènements

        private static void EntrFiscViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EntrFisc, EntrFiscView> e)
        {
            e.NewEntity.AfficherAvertDateHorsDRM = true;
        }

        /// <summary>
        /// Met à jour la périodicité de campagne par défaut selon le statut du déclarant.
        /// </summary>
        private static void StatutDeclarantProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, ParametreCst.StatutDeclarantEnum> e)
        {
            e.EntityView.PeriodiciteCampagne = EntrFiscRules.PeriodiciteParDefaut(e.CurrentValue);
        }

        #region Validating

        private static void EntrFiscViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EntrFisc, EntrFiscView> e)
        {
            if (!UIContextBase<Common.InfosDossierUIContext>.DefaultContext.PossedeModuleStocksActif && e.EntityView.StatutDeclarant != ParametreCst.StatutDeclarantEnum.Recoltant)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(
                    BusinessErrorKindsComptaMat.EntrFisc.StatutDeclarantNonRecoltantInterdit, BusinessViolationLevel.Error,
                    BusinessErrorResComptaMat.EntrFisc.StatutDeclarantNonRecoltantInterdit);
            }
            if (string.IsNullOrWhiteSpace(e.EntityView.NrCVI) && string.IsNullOrWhiteSpace(e.EntityView.NrAccise))
                e.BusinessResult.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique,
                    BusinessViolationLevel.Error, "ComptaMat.Parametre.SaisieEntrFiscControl.NrCVIouNrAcciseObligatoire");
        }
        #endregion
        #endregion

        /// <summary>
        /// Retourne vrai si est adresse est modifiable.
        /// </summary>
        [DependOn(nameof(AdrIdemAdrSocie))]
        public bool EstAdresseModifiable
        {
            get { return !this.AdrIdemAdrSocie.Value; }
        }

        /// <summary>
        /// Gère la visibilité du logiciel France.
        /// </summary>
        public static Visibility VisibiliteLogicielFrance
        {
            get { return (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance) ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Retourne le droit correspondant à la modification de l'adresse
        /// </summary>
        [DependOn(nameof(EstAdresseModifiable))]
        public RightType EstAdresseModifiableRightType
        {
            get { return GCRightTypeHelper.IsEnabledToRightType(EstAdresseModifiable); }
        }

        #region Generated
        /// <summary>
        /// Returns the vision to the EntrFiscViewInstance EntityInstanceProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<EntrFisc, EntrFiscView> EntrFiscViewInstance = new EntityInstanceProperty<EntrFisc, EntrFiscView>();
        /// <summary>
        /// Returns the vision to the Id EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid> IdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid>("Id");

        /// <summary>
        /// Gets or sets the Id vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid Id
        {
            get
            {
                return this.GetValue<global::System.Guid>(EntrFiscView.IdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(EntrFiscView.IdProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the NrCVI EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> NrCVIProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("NrCVI");

        /// <summary>
        /// Gets or sets the NrCVI vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String NrCVI
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.NrCVIProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.NrCVIProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the NrAccise EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> NrAcciseProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("NrAccise");

        /// <summary>
        /// Gets or sets the NrAccise vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String NrAccise
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.NrAcciseProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.NrAcciseProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the NrIdentInterProf EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> NrIdentInterProfProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("NrIdentInterProf");

        /// <summary>
        /// Gets or sets the NrIdentInterProf vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String NrIdentInterProf
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.NrIdentInterProfProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.NrIdentInterProfProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the StatutDeclarant EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum> StatutDeclarantProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>("StatutDeclarant");

        /// <summary>
        /// Gets or sets the StatutDeclarant vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum StatutDeclarant
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>(EntrFiscView.StatutDeclarantProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>(EntrFiscView.StatutDeclarantProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the SystemeValidationTitre EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum> SystemeValidationTitreProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum>("SystemeValidationTitre");

        /// <summary>
        /// Gets or sets the SystemeValidationTitre vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum SystemeValidationTitre
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum>(EntrFiscView.SystemeValidationTitreProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum>(EntrFiscView.SystemeValidationTitreProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the SocieteId EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid> SocieteIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid>("SocieteId");

        /// <summary>
        /// Gets or sets the SocieteId vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid SocieteId
        {
            get
            {
                return this.GetValue<global::System.Guid>(EntrFiscView.SocieteIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(EntrFiscView.SocieteIdProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the AdressePostaleId EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid> AdressePostaleIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Guid>("AdressePostaleId");

        /// <summary>
        /// Gets or sets the AdressePostaleId vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Guid AdressePostaleId
        {
            get
            {
                return this.GetValue<global::System.Guid>(EntrFiscView.AdressePostaleIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(EntrFiscView.AdressePostaleIdProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the AdrIdemAdrSocie EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> AdrIdemAdrSocieProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("AdrIdemAdrSocie");

        /// <summary>
        /// Gets or sets the AdrIdemAdrSocie vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> AdrIdemAdrSocie
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.AdrIdemAdrSocieProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.AdrIdemAdrSocieProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the AdressePostale EntityReferenceProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.Common.AdressePostale, global::Lanlavik.GC.Common.AdressePostaleView> AdressePostaleProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.Common.AdressePostale, global::Lanlavik.GC.Common.AdressePostaleView>("AdressePostale");

        /// <summary>
        /// Gets the AdressePostale vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.Common.AdressePostaleView AdressePostale
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.Common.AdressePostaleView>(EntrFiscView.AdressePostaleProperty);
            }
        }


        /// <summary>
        /// Returns the vision to the Societe EntityReferenceProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante, global::Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView> SocieteProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.Common.Tiers.EntrepriseFacturante, global::Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView>("Societe");

        /// <summary>
        /// Gets the Societe vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView Societe
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView>(EntrFiscView.SocieteProperty);
            }
        }


        /// <summary>
        /// Returns the vision to the PeriodDeclarImpot EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum> PeriodDeclarImpotProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum>("PeriodDeclarImpot");

        /// <summary>
        /// Gets or sets the PeriodDeclarImpot vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum PeriodDeclarImpot
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum>(EntrFiscView.PeriodDeclarImpotProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum>(EntrFiscView.PeriodDeclarImpotProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the PeriodicitePaieTaxe EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum> PeriodicitePaieTaxeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum>("PeriodicitePaieTaxe");

        /// <summary>
        /// Gets or sets the PeriodicitePaieTaxe vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum PeriodicitePaieTaxe
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum>(EntrFiscView.PeriodicitePaieTaxeProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum>(EntrFiscView.PeriodicitePaieTaxeProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the PRPeriodPaieTaxeSucre EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum> PRPeriodPaieTaxeSucreProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum>("PRPeriodPaieTaxeSucre");

        /// <summary>
        /// Gets or sets the PRPeriodPaieTaxeSucre vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum PRPeriodPaieTaxeSucre
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum>(EntrFiscView.PRPeriodPaieTaxeSucreProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum>(EntrFiscView.PRPeriodPaieTaxeSucreProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the DispenseCaution EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> DispenseCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("DispenseCaution");

        /// <summary>
        /// Gets or sets the DispenseCaution vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> DispenseCaution
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.DispenseCautionProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.DispenseCautionProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the NumeroCaution EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> NumeroCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("NumeroCaution");

        /// <summary>
        /// Gets or sets the NumeroCaution vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String NumeroCaution
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.NumeroCautionProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.NumeroCautionProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the RaisonSocialeCaution EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> RaisonSocialeCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("RaisonSocialeCaution");

        /// <summary>
        /// Gets or sets the RaisonSocialeCaution vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String RaisonSocialeCaution
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.RaisonSocialeCautionProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.RaisonSocialeCautionProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the LibelleDouane EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> LibelleDouaneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("LibelleDouane");

        /// <summary>
        /// Gets or sets the LibelleDouane vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String LibelleDouane
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.LibelleDouaneProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.LibelleDouaneProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the ParamRegionId EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.String> ParamRegionIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.String>("ParamRegionId");

        /// <summary>
        /// Gets or sets the ParamRegionId vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String ParamRegionId
        {
            get
            {
                return this.GetValue<global::System.String>(EntrFiscView.ParamRegionIdProperty);
            }
            set
            {
                this.SetValue<global::System.String>(EntrFiscView.ParamRegionIdProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the ModePaieCapsPerso EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum> ModePaieCapsPersoProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>("ModePaieCapsPerso");

        /// <summary>
        /// Gets or sets the ModePaieCapsPerso vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum ModePaieCapsPerso
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>(EntrFiscView.ModePaieCapsPersoProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>(EntrFiscView.ModePaieCapsPersoProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the ModePaieCapsBanal EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum> ModePaieCapsBanalProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>("ModePaieCapsBanal");

        /// <summary>
        /// Gets or sets the ModePaieCapsBanal vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum ModePaieCapsBanal
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>(EntrFiscView.ModePaieCapsBanalProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>(EntrFiscView.ModePaieCapsBanalProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the CapsBanalUtilisee EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> CapsBanalUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("CapsBanalUtilisee");

        /// <summary>
        /// Gets or sets the CapsBanalUtilisee vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> CapsBanalUtilisee
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsBanalUtiliseeProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsBanalUtiliseeProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the CapsBanacUtilisee EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> CapsBanacUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("CapsBanacUtilisee");

        /// <summary>
        /// Gets or sets the CapsBanacUtilisee vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> CapsBanacUtilisee
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsBanacUtiliseeProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsBanacUtiliseeProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the CapsPersoUtilisee EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> CapsPersoUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("CapsPersoUtilisee");

        /// <summary>
        /// Gets or sets the CapsPersoUtilisee vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> CapsPersoUtilisee
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsPersoUtiliseeProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsPersoUtiliseeProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the PRInscrPerteForce EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum> PRInscrPerteForceProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum>("PRInscrPerteForce");

        /// <summary>
        /// Gets or sets the PRInscrPerteForce vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum PRInscrPerteForce
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum>(EntrFiscView.PRInscrPerteForceProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum>(EntrFiscView.PRInscrPerteForceProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the PeriodiciteCampagne EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum> PeriodiciteCampagneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum>("PeriodiciteCampagne");

        /// <summary>
        /// Gets or sets the PeriodiciteCampagne vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum PeriodiciteCampagne
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum>(EntrFiscView.PeriodiciteCampagneProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum>(EntrFiscView.PeriodiciteCampagneProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the MoisDebutCampagne EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Int32>> MoisDebutCampagneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Int32>>("MoisDebutCampagne");

        /// <summary>
        /// Gets or sets the MoisDebutCampagne vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Int32> MoisDebutCampagne
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Int32>>(EntrFiscView.MoisDebutCampagneProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Int32>>(EntrFiscView.MoisDebutCampagneProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the ParamEntrFiscId EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Guid>> ParamEntrFiscIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Guid>>("ParamEntrFiscId");

        /// <summary>
        /// Gets or sets the ParamEntrFiscId vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Guid> ParamEntrFiscId
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Guid>>(EntrFiscView.ParamEntrFiscIdProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Guid>>(EntrFiscView.ParamEntrFiscIdProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the CapsCRDForce EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> CapsCRDForceProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("CapsCRDForce");

        /// <summary>
        /// Gets or sets the CapsCRDForce vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> CapsCRDForce
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsCRDForceProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.CapsCRDForceProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the TypeBrasserie EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.TypeBrasserie> TypeBrasserieProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.TypeBrasserie>("TypeBrasserie");

        /// <summary>
        /// Gets or sets the TypeBrasserie vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.TypeBrasserie TypeBrasserie
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.TypeBrasserie>(EntrFiscView.TypeBrasserieProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.TypeBrasserie>(EntrFiscView.TypeBrasserieProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the TypeSortieForceCRD EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD> TypeSortieForceCRDProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD>("TypeSortieForceCRD");

        /// <summary>
        /// Gets or sets the TypeSortieForceCRD vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD TypeSortieForceCRD
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD>(EntrFiscView.TypeSortieForceCRDProperty);
            }
            set
            {
                this.SetValue<global::Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD>(EntrFiscView.TypeSortieForceCRDProperty, value);
            }
        }


        /// <summary>
        /// Returns the vision to the EntrepotEsp EntityReferenceProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.EntrFiscEsp, global::Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante.EntrFiscEspView> EntrepotEspProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, global::Lanlavik.GC.ComptaMat.Parametre.EntrFiscEsp, global::Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante.EntrFiscEspView>("EntrepotEsp");

        /// <summary>
        /// Gets the EntrepotEsp vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante.EntrFiscEspView EntrepotEsp
        {
            get
            {
                return this.GetValue<global::Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante.EntrFiscEspView>(EntrFiscView.EntrepotEspProperty);
            }
        }


        /// <summary>
        /// Returns the vision to the AfficherAvertDateHorsDRM EntityValueProperty
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>> AfficherAvertDateHorsDRMProperty = new EntityValueProperty<EntrFisc, EntrFiscView, global::System.Nullable<global::System.Boolean>>("AfficherAvertDateHorsDRM");

        /// <summary>
        /// Gets or sets the AfficherAvertDateHorsDRM vision
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Boolean> AfficherAvertDateHorsDRM
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.AfficherAvertDateHorsDRMProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(EntrFiscView.AfficherAvertDateHorsDRMProperty, value);
            }
        }

        #endregion
    }
}
