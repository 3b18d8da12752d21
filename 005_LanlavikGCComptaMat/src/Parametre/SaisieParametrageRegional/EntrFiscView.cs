using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Contracts;
using Lanlavik.GC.Contracts.EntityViews;
using Lanlavik.GC.ComptaMat.Client.Properties;
using Lanlavik.GC.ComptaMat.Contracts.Services;
using Lanlavik.GC.ComptaMat.Contracts.EntityViews.Parametre;
using Lanlavik.Windows;
using Lanlavik.GC.ComptaMat.Rules;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional
{
    /// <summary>Classe 'Entrepot fiscal' en lecture/écriture du namespace 'Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional'.</summary>
    public class EntrFiscView : EntityViewBase<EntrFisc>
    {
        #region Champs

        /// <summary>Description de la propriété CochePasDeCapsule</summary>
        public static readonly ViewValueProperty<EntrFisc, EntrFiscView, Boolean> CochePasDeCapsuleProperty = new ViewValueProperty<EntrFisc, EntrFiscView, Boolean>("CochePasDeCapsule");
        #endregion

        #region Constructeurs

        /// <summary>Abonne les propriétés aux gestionnaires de changement.</summary>
        static EntrFiscView()
        {
            CapsBanalUtiliseeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?>>(CapsBanalProperty_Changed);
            CapsPersoUtiliseeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?>>(CapsPersoProperty_Changed);
            DispenseCautionProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?>>(DispenseCautionProperty_Changed);
            CochePasDeCapsuleProperty.Changed += (sender, e) => e.EntityView.CochePasDeCapsuleProperty_Changed(sender, e);
            EntrFiscViewInstance.Validating += (sender, e) => e.EntityView.EntrFiscViewInstance_Validating(sender, e);
            EntrFiscViewInstance.Initialized += (sender, e) => e.EntityView.EntrFiscViewInstance_Initialized(sender, e);
            PeriodiciteCampagneProperty.Changing += (sender, e) => e.EntityView.PeriodiciteCampagneProperty_Changing(sender, e);
            PeriodicitePaieTaxeProperty.Changing += (sender, e) => e.EntityView.PeriodicitePaieTaxeProperty_Changing(sender, e);
        }

        /// <summary>Initialise l'activation des propriétés.</summary>
        public EntrFiscView()
        {
            NrCVIProperty.MaxLength = CommonCst.TailleDonnees.NR_CVI;
            NrAcciseProperty.MaxLength = CommonCst.TailleDonnees.NR_ACCISE;
            NrIdentInterProfProperty.MaxLength = CommonCst.TailleDonnees.NR_INTERPROFESSION;


        }

        /// <summary>Gère la génération d'un avertissement.</summary>
        private void PeriodicitePaieTaxeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrFisc, EntrFiscView, ParametreCst.PeriodicitePaieTaxeEnum> e)
        {
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance
                && StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant
                && e.ProposedValue != ParametreCst.PeriodicitePaieTaxeEnum.Mensuel
                && e.ProposedValue != ParametreCst.PeriodicitePaieTaxeEnum.Applicable)
            {
                var vinAlcuis = Module.InstanceFor(VinAlcUIService.DefaultDescription).DonnerListe(out BusinessResult result).ToList();

                ThrowBusinessResult(result);
                e.Handled = !result.IsSuccess;

                if (result.IsSuccess && vinAlcuis.Count > 0)
                {
                    bool existeVinMousseuxOuTranquille = false;

                    foreach (VinAlc vinAlcui in vinAlcuis)
                    {
                        if ((vinAlcui.TypeVinAlcId != null)
                            && (VinAlcRules.EstVinMousseux(vinAlcui.TypeVinAlcId.Value) || VinAlcRules.EstVinTranquille(vinAlcui.TypeVinAlcId.Value)))
                        {
                            existeVinMousseuxOuTranquille = true;
                            break;
                        }
                    }

                    if (existeVinMousseuxOuTranquille
                        && DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.ConfirmerPeriodiciteTaxeVinRecoltant")) == System.Windows.MessageBoxResult.Cancel)
                    {
                        e.CancelValue = true;
                        e.Handled = true;
                    } // end if
                } // end if
            }
        }

        /// <summary>Gère le initialized EntityView.</summary>
        private void EntrFiscViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<EntrFisc, EntrFiscView> e)
        {
            // si l'un des deux = true alors décocher l'autre
            if ((CapsBanalUtilisee.Value) || CapsPersoUtilisee.Value)
            {
                CochePasDeCapsule = false;
            }
            else
            {
                CochePasDeCapsule = true;
            }
        }

        /// <summary>Gère le validating EntityView.</summary>
        private void EntrFiscViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EntrFisc, EntrFiscView> e)
        {
            if(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
            {
                EntrFiscRules.ControlerDispenseCaution(e.EntityView.UpdatingEntity, e.BusinessResult);
            }

            //CAMPAGNE
            if (PeriodiciteCampagne == ParametreCst.PeriodiciteCampagneEnum.AfinCampagne)
            {
                if (!MoisDebutCampagne.HasValue)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView].PropertiesRef[MoisDebutCampagneProperty.Name].Violations.Add(BusinessErrorKindsComptaMat.EntrFisc.MoisDebutCampagneObligatoire, BusinessViolationLevel.Error, BusinessErrorResComptaMat.EntrFisc.MoisDebutCampagneObligatoire);
                }
            }
        }

        /// <summary>Gère le changed CapsPerso.</summary>
        private static void CapsPersoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?> e)
        {
            // Si Perso = true et CochePasDeCapsule = true alors Décocher CPC
            if (e.CurrentValue.Value && e.EntityView.CochePasDeCapsule)
            {
                e.EntityView.CochePasDeCapsule = false;
            }
            else
            {
                // Si Perso = false alors activer CPC (sauf si Banal = true et CPC à false
                if (!e.CurrentValue.Value)
                {
                    if (!e.EntityView.CapsBanalUtilisee.Value)
                    {
                        e.EntityView.CochePasDeCapsule = true;
                    }
                }
            }
        }

        /// <summary>Gère le changed CapsBanal.</summary>
        private static void CapsBanalProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?> e)
        {
            // Si Banal = true et CochePasDeCapsule = true alors Décocher CPC
            if (e.CurrentValue.Value && e.EntityView.CochePasDeCapsule)
            {
                e.EntityView.CochePasDeCapsule = false;
            }
            else
            {
                // Si Banal = false alors activer CPC (sauf si Perso = true et CPC à false
                if (!e.CurrentValue.Value)
                {
                    if (!e.EntityView.CapsPersoUtilisee.Value)
                    {
                        e.EntityView.CochePasDeCapsule = true;
                    }
                }
            }
        }

        //Gère les informations de caution
        private static void DispenseCautionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean?> e)
        {
            if (e.CurrentValue.Value)
            {
                NumeroCautionProperty.ClearViolations(e.EntityView);
                RaisonSocialeCautionProperty.ClearViolations(e.EntityView);

                e.EntityView.NumeroCaution = "";
                e.EntityView.RaisonSocialeCaution = "";
            }
        }

        /// <summary>Gère le changed CochePasDeCapsule.</summary>
        private void CochePasDeCapsuleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntrFisc, EntrFiscView, Boolean> e)
        {
            if (e.CurrentValue)
            {
                if (e.EntityView.CapsBanalUtilisee.Value || e.EntityView.CapsPersoUtilisee.Value)
                {
                    if (!IsEditing)
                    {
                        BeginEdit();
                    }
                    e.EntityView.CapsBanalUtilisee = false;
                    e.EntityView.CapsPersoUtilisee = false;
                }
            }
        }

        /// <summary>Gère l'affichage d'une confirmation.</summary>
        /// <param name="sender">Objet déclencheur de l'action.</param>
        /// <param name="e">Paramètres de l'event.</param>
        private void PeriodiciteCampagneProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntrFisc, EntrFiscView, ParametreCst.PeriodiciteCampagneEnum> e)
        {
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance
                && StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant
                && e.CurrentValue == ParametreCst.PeriodiciteCampagneEnum.Indifferencie)
            {
                var vinAlcuis = Module.InstanceFor(VinAlcUIService.DefaultDescription).DonnerListe(out BusinessResult result).ToList();

                ThrowBusinessResult(result);
                e.Handled = !result.IsSuccess;

                if (result.IsSuccess && vinAlcuis.Count > 0)
                {
                    bool existeVinMousseuxOuTranquille = false;

                    foreach (VinAlc vinAlcui in vinAlcuis)
                    {
                        if (vinAlcui.TypeVinAlcId != null
                            && (VinAlcRules.EstVinMousseux(vinAlcui.TypeVinAlcId.Value) || VinAlcRules.EstVinTranquille(vinAlcui.TypeVinAlcId.Value)))
                        {
                            existeVinMousseuxOuTranquille = true;
                            break;
                        }
                    }

                    if (existeVinMousseuxOuTranquille
                        && DialogBox.Confirm(ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.ConfirmerPeriodiciteRecoltant")) == System.Windows.MessageBoxResult.Cancel)
                    {
                        e.CancelValue = true;
                        e.Handled = true;
                    } // end if
                } // end if
            }
        }

        #endregion

        #region Propriétés

        /// <summary>Obtient la société facturante de l'entrepôt fiscal.</summary>
        [Lanlavik.Data.DependOnAttribute("SocieteId")]
        private Lanlavik.GC.Common.Tiers.EntrepriseFacturante SocieteEntrFisc
        {
            get
            {
                Lanlavik.GC.Common.Tiers.EntrepriseFacturante societe = Module.InstanceFor(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(SocieteId, out var entrepriseFacturanteUIServiceResult);
                ThrowBusinessResult(entrepriseFacturanteUIServiceResult);
                return societe;
            }
        }

        /// <summary>Obtient ou définit si aucune capsule n'est utilisée.</summary>
        public Boolean CochePasDeCapsule
        {
            get => GetValue(CochePasDeCapsuleProperty);
            set => SetValue(CochePasDeCapsuleProperty, value);
        }

        /// <summary>
        /// Mois de fin de campagne
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("MoisDebutCampagne")]
        public int? MoisFinCampagne => MoisDebutCampagne == null ? null : (MoisDebutCampagne == 1 ? 12 : MoisDebutCampagne - 1);

        /// <summary>
        /// Détermine l'activation du mois de début de la campagne par rapport à la périodicité
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("PeriodiciteCampagne")]
        public Lanlavik.Rights.RightType MoisDebutCampagneRightType => Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!(PeriodiciteCampagne == ParametreCst.PeriodiciteCampagneEnum.AfinCampagne));

        /// <summary>Récupère le dernier exercice.</summary>
        public ExoComptaSocie DernierExercice
        {
            get
            {
                ExoComptaSocie dernierExercice = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(this.SocieteId, out var outResult);
                ThrowBusinessResult(outResult);
                return dernierExercice;
            }
        }

        /// <summary>
        /// Détermine l'exercice comptable de la société
        /// soit la société en cours, soit la dernière
        /// soit indéterminée
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("SocieteId")]
        public string CampagnePeriodeComptable
        {
            get
            {
                string periodeComptable = null;

                if (SocieteEntrFisc != null)
                {
                    ExoComptaSocie lastExercice = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.DonnerDernierExercice(SocieteEntrFisc.Id, out var outResult);
                    ThrowBusinessResult(outResult);

                    if (lastExercice != null)
                    {
                        periodeComptable = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.PeriodiciteCampagne_Comptable",
                            (lastExercice.DtDebut.ToString("m", System.Globalization.CultureInfo.CurrentUICulture)),
                            (lastExercice.DtFin.ToString("m", System.Globalization.CultureInfo.CurrentUICulture))));
                    }
                    else
                    {
                        periodeComptable = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.PeriodiciteCampagne_Comptable_SansExo",
                            (DateTime.Now.ToShortDateString())));
                    }

                }

                if (string.IsNullOrEmpty(periodeComptable))
                {
                    periodeComptable = ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.ExerciceComptableIndetermine");
                }

                return periodeComptable;
            }
        }

        /// <summary>
        /// Visibilité de la période de l'exercice comptable
        /// </summary>
        public static System.Windows.Visibility VisibiliteCampagnePeriodeComptable
        {
            get
            {
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                {
                    return System.Windows.Visibility.Collapsed;
                }

                return System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Détermine la visibilité des informations de cautionnement.
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("CautionnementRightType")]
        public System.Windows.Visibility CautionnementVisibilite => CautionnementRightType == Lanlavik.Rights.RightType.Invisible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

        /// <summary>
        /// Détermine les information de caution
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("DispenseCaution")]
        public Lanlavik.Rights.RightType CautionnementRightType => UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance ? Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(DispenseCaution.Value) : Lanlavik.Rights.RightType.Invisible;

        /// <summary>
        /// Détermine la visibilité de la prévalidation en fonction du système de validation des titres.
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("SystemeValidationTitre")]
        public System.Windows.Visibility PreValideVisibilite => SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.ValidationEnPrevalidation && UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Détermine si la propriété TypeBrasserie est visible en fonction de l'existence de bières
        /// </summary>
        public System.Windows.Visibility TypeBrasserieVisibilite
        {
            get
            {
                System.Windows.Visibility retourVisibilite = System.Windows.Visibility.Collapsed;
                if (this.ParentView != null && this.ParentView is ControlesParamGenerauxRegionauxUIView controlesParamGenerauxRegionauxUIView)
                {
                    if (controlesParamGenerauxRegionauxUIView.EstSaisieLibelleCielPerso.HasValue &&
                        controlesParamGenerauxRegionauxUIView.EstSaisieLibelleCielPerso.Value)
                    {
                        return retourVisibilite;
                    }
                }

                if (this.Module != null)
                {
                    BusinessResult<bool> existVinAlcBiereResult = Module.InstanceFor(VinAlcUIService.DefaultDescription).ExisteVinAlcBiere();
                    if (CheckBusinessResult(existVinAlcBiereResult) && existVinAlcBiereResult.Value)
                    {
                        retourVisibilite = System.Windows.Visibility.Visible;
                    }
                }
                return retourVisibilite;
            }
        }

        /// <summary>Obtient le droit : CapsPersoUtiliseeRemplacementIsEnabledRightType.</summary>
        [Lanlavik.Data.DependOnAttribute("CapsPersoUtilisee")]
        public Lanlavik.Rights.RightType CapsPersoUtiliseeRemplacementIsEnabledRightType => Lanlavik.Windows.Rights.RightTypeHelper.ReadOnlyToRightType(!(CapsPersoUtilisee.Value));
        #endregion

        #region Code généré
        /// <summary>Description de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<EntrFisc, EntrFiscView> EntrFiscViewInstance = new EntityInstanceProperty<EntrFisc, EntrFiscView>();

        /// <summary>Description de la propriété Id de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Guid> IdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Guid>("Id");

        /// <summary>Description de la propriété NrCVI de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> NrCVIProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("NrCVI");

        /// <summary>Description de la propriété NrAccise de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> NrAcciseProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("NrAccise");

        /// <summary>Description de la propriété NrIdentInterProf de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> NrIdentInterProfProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("NrIdentInterProf");

        /// <summary>Description de la propriété StatutDeclarant de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum> StatutDeclarantProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum>("StatutDeclarant");

        /// <summary>Description de la propriété SystemeValidationTitre de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum> SystemeValidationTitreProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum>("SystemeValidationTitre");

        /// <summary>Description de la propriété SocieteId de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Guid> SocieteIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Guid>("SocieteId");

        /// <summary>Description de la propriété AdressePostaleId de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Guid> AdressePostaleIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Guid>("AdressePostaleId");

        /// <summary>Description de la propriété AdrIdemAdrSocie de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> AdrIdemAdrSocieProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("AdrIdemAdrSocie");

        /// <summary>Description de la AdressePostale 0..1 propriété AdressePostaleProperty de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.Common.AdressePostale, Lanlavik.GC.Common.AdressePostaleView> AdressePostaleProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.Common.AdressePostale, Lanlavik.GC.Common.AdressePostaleView>("AdressePostale");

        /// <summary>Description de la Societe 0..1 propriété SocieteProperty de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView> SocieteProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView>("Societe");

        /// <summary>Description de la propriété PeriodDeclarImpot de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum> PeriodDeclarImpotProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum>("PeriodDeclarImpot");

        /// <summary>Description de la propriété PeriodicitePaieTaxe de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum> PeriodicitePaieTaxeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum>("PeriodicitePaieTaxe");

        /// <summary>Description de la propriété PRPeriodPaieTaxeSucre de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum> PRPeriodPaieTaxeSucreProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum>("PRPeriodPaieTaxeSucre");

        /// <summary>Description de la propriété DispenseCaution de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> DispenseCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("DispenseCaution");

        /// <summary>Description de la propriété NumeroCaution de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> NumeroCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("NumeroCaution");

        /// <summary>Description de la propriété RaisonSocialeCaution de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> RaisonSocialeCautionProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("RaisonSocialeCaution");

        /// <summary>Description de la propriété LibelleDouane de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> LibelleDouaneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("LibelleDouane");

        /// <summary>Description de la propriété ParamRegionId de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, String> ParamRegionIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, String>("ParamRegionId");

        /// <summary>Description de la propriété ModePaieCapsPerso de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum> ModePaieCapsPersoProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>("ModePaieCapsPerso");

        /// <summary>Description de la propriété ModePaieCapsBanal de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum> ModePaieCapsBanalProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum>("ModePaieCapsBanal");

        /// <summary>Description de la propriété CapsBanalUtilisee de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> CapsBanalUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("CapsBanalUtilisee");

        /// <summary>Description de la propriété CapsBanacUtilisee de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> CapsBanacUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("CapsBanacUtilisee");

        /// <summary>Description de la propriété CapsPersoUtilisee de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> CapsPersoUtiliseeProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("CapsPersoUtilisee");

        /// <summary>Description de la propriété PRInscrPerteForce de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum> PRInscrPerteForceProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum>("PRInscrPerteForce");

        /// <summary>Description de la propriété PeriodiciteCampagne de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum> PeriodiciteCampagneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum>("PeriodiciteCampagne");

        /// <summary>Description de la propriété MoisDebutCampagne de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Int32>> MoisDebutCampagneProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Int32>>("MoisDebutCampagne");

        /// <summary>Description de la propriété ParamEntrFiscId de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Guid>> ParamEntrFiscIdProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Guid>>("ParamEntrFiscId");

        /// <summary>Description de la propriété CapsCRDForce de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> CapsCRDForceProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("CapsCRDForce");

        /// <summary>Description de la propriété TypeBrasserie de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, TypeBrasserie> TypeBrasserieProperty = new EntityValueProperty<EntrFisc, EntrFiscView, TypeBrasserie>("TypeBrasserie");

        /// <summary>Description de la propriété TypeSortieForceCRD de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD> TypeSortieForceCRDProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD>("TypeSortieForceCRD");

        /// <summary>Description de la EntrepotEsp 0..1 propriété EntrepotEspProperty de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.EntrFiscEsp, Lanlavik.GC.ComptaMat.EntrFiscEspView> EntrepotEspProperty = new EntityReferenceProperty<EntrFisc, EntrFiscView, Lanlavik.GC.ComptaMat.Parametre.EntrFiscEsp, Lanlavik.GC.ComptaMat.EntrFiscEspView>("EntrepotEsp");

        /// <summary>Description de la propriété AfficherAvertDateHorsDRM de la classe EntrFiscView.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>> AfficherAvertDateHorsDRMProperty = new EntityValueProperty<EntrFisc, EntrFiscView, Nullable<Boolean>>("AfficherAvertDateHorsDRM");

        /// <summary>Obtient ou mutateur de la propriété Id.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get => GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété NrCVI.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NrCVI
        {
            get => GetValue(NrCVIProperty);
            set => SetValue(NrCVIProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété NrAccise.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NrAccise
        {
            get => GetValue(NrAcciseProperty);
            set => SetValue(NrAcciseProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété NrIdentInterProf.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NrIdentInterProf
        {
            get => GetValue(NrIdentInterProfProperty);
            set => SetValue(NrIdentInterProfProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété StatutDeclarant.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutDeclarantEnum StatutDeclarant
        {
            get => GetValue(StatutDeclarantProperty);
            set => SetValue(StatutDeclarantProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété SystemeValidationTitre.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.SystValidationTitreEnum SystemeValidationTitre
        {
            get => GetValue(SystemeValidationTitreProperty);
            set => SetValue(SystemeValidationTitreProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété SocieteId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid SocieteId
        {
            get => GetValue(SocieteIdProperty);
            set => SetValue(SocieteIdProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété AdressePostaleId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid AdressePostaleId
        {
            get => GetValue(AdressePostaleIdProperty);
            set => SetValue(AdressePostaleIdProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété AdrIdemAdrSocie.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> AdrIdemAdrSocie
        {
            get => GetValue(AdrIdemAdrSocieProperty);
            set => SetValue(AdrIdemAdrSocieProperty, value);
        }

        /// <summary>Obtient la valeur de la AdressePostale 0..1 propriété AdressePostaleProperty.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.AdressePostaleView AdressePostale => GetValue(AdressePostaleProperty);

        /// <summary>Obtient la valeur de la Societe 0..1 propriété SocieteProperty.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView Societe => GetValue(SocieteProperty);

        /// <summary>Obtient ou mutateur de la propriété PeriodDeclarImpot.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodDeclarImpotEnum PeriodDeclarImpot
        {
            get => GetValue(PeriodDeclarImpotProperty);
            set => SetValue(PeriodDeclarImpotProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété PeriodicitePaieTaxe.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodicitePaieTaxeEnum PeriodicitePaieTaxe
        {
            get => GetValue(PeriodicitePaieTaxeProperty);
            set => SetValue(PeriodicitePaieTaxeProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété PRPeriodPaieTaxeSucre.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodPaieTaxeSucreEnum PRPeriodPaieTaxeSucre
        {
            get => GetValue(PRPeriodPaieTaxeSucreProperty);
            set => SetValue(PRPeriodPaieTaxeSucreProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété DispenseCaution.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> DispenseCaution
        {
            get => GetValue(DispenseCautionProperty);
            set => SetValue(DispenseCautionProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété NumeroCaution.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String NumeroCaution
        {
            get => GetValue(NumeroCautionProperty);
            set => SetValue(NumeroCautionProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété RaisonSocialeCaution.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String RaisonSocialeCaution
        {
            get => GetValue(RaisonSocialeCautionProperty);
            set => SetValue(RaisonSocialeCautionProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété LibelleDouane.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String LibelleDouane
        {
            get => GetValue(LibelleDouaneProperty);
            set => SetValue(LibelleDouaneProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété ParamRegionId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String ParamRegionId
        {
            get => GetValue(ParamRegionIdProperty);
            set => SetValue(ParamRegionIdProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété ModePaieCapsPerso.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum ModePaieCapsPerso
        {
            get => GetValue(ModePaieCapsPersoProperty);
            set => SetValue(ModePaieCapsPersoProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété ModePaieCapsBanal.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.ModePaieCapsEnum ModePaieCapsBanal
        {
            get => GetValue(ModePaieCapsBanalProperty);
            set => SetValue(ModePaieCapsBanalProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété CapsBanalUtilisee.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> CapsBanalUtilisee
        {
            get => GetValue(CapsBanalUtiliseeProperty);
            set => SetValue(CapsBanalUtiliseeProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété CapsBanacUtilisee.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> CapsBanacUtilisee
        {
            get => GetValue(CapsBanacUtiliseeProperty);
            set => SetValue(CapsBanacUtiliseeProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété CapsPersoUtilisee.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> CapsPersoUtilisee
        {
            get => GetValue(CapsPersoUtiliseeProperty);
            set => SetValue(CapsPersoUtiliseeProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété PRInscrPerteForce.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InscrPertesComptaMatEnum PRInscrPerteForce
        {
            get => GetValue(PRInscrPerteForceProperty);
            set => SetValue(PRInscrPerteForceProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété PeriodiciteCampagne.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.PeriodiciteCampagneEnum PeriodiciteCampagne
        {
            get => GetValue(PeriodiciteCampagneProperty);
            set => SetValue(PeriodiciteCampagneProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété MoisDebutCampagne.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Int32> MoisDebutCampagne
        {
            get => GetValue(MoisDebutCampagneProperty);
            set => SetValue(MoisDebutCampagneProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété ParamEntrFiscId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Guid> ParamEntrFiscId
        {
            get => GetValue(ParamEntrFiscIdProperty);
            set => SetValue(ParamEntrFiscIdProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété CapsCRDForce.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> CapsCRDForce
        {
            get => GetValue(CapsCRDForceProperty);
            set => SetValue(CapsCRDForceProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété TypeBrasserie.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeBrasserie TypeBrasserie
        {
            get => GetValue(TypeBrasserieProperty);
            set => SetValue(TypeBrasserieProperty, value);
        }

        /// <summary>Obtient ou mutateur de la propriété TypeSortieForceCRD.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeSortieCRD TypeSortieForceCRD
        {
            get => GetValue(TypeSortieForceCRDProperty);
            set => SetValue(TypeSortieForceCRDProperty, value);
        }

        /// <summary>Obtient la valeur de la EntrepotEsp 0..1 propriété EntrepotEspProperty.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.ComptaMat.EntrFiscEspView EntrepotEsp => GetValue(EntrepotEspProperty);

        /// <summary>Obtient ou mutateur de la propriété AfficherAvertDateHorsDRM.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Nullable<Boolean> AfficherAvertDateHorsDRM
        {
            get => GetValue(AfficherAvertDateHorsDRMProperty);
            set => SetValue(AfficherAvertDateHorsDRMProperty, value);
        }

        #endregion
    }
}
