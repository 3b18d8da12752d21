using System;
using System.Collections.Generic;
using System.Linq;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.UIRulesEdit;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Commun;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers.Lookup;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.Common;
using SystemEx = Lanlavik.SystemEx;
using System.Windows;
using Lanlavik.GC.GestionCom.Tiers.FormeDocuTiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Facture;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers
{
    /// <summary>Vue des comptes du tiers</summary>
    public class FamilleTiersView : EntityViewBase<FamilleTiers>
    {
        /// <summary>Visibilité partie infos comptables</summary>        
        public static readonly ViewValueProperty<FamilleTiersView, Visibility> VisibiliteInfosComptablesProperty;

        /// <summary>Visibilité partie infos comptables</summary>
        public Visibility VisibiliteInfosComptables
        {
            get
            {
                return GetValue(VisibiliteInfosComptablesProperty);
            }
            set
            {
                SetValue(VisibiliteInfosComptablesProperty, value);
            }
        }
        
        /// <summary>
        /// Clé d'un compte clients pour lookup
        /// </summary>
        public static readonly ViewValueProperty<FamilleTiersView, EntityKey> CompteClientKeyProperty;

        /// <summary>
        /// Nom : CompteClientKey
        /// Clé d'un compte clients pour lookup
        /// </summary>        
        public EntityKey CompteClientKey
        {
            get
            {
                return GetValue(CompteClientKeyProperty);
            }
            set
            {
                SetValue(CompteClientKeyProperty, value);
            }
        }

        /// <summary>
        /// Clé d'un compte fournisseurs pour lookup
        /// </summary>
        public static readonly ViewValueProperty<FamilleTiersView, EntityKey> CompteFournisseurKeyProperty;

        /// <summary>
        /// Nom : CompteFournisseurKey
        /// Clé d'un compte fournisseurs pour lookup
        /// </summary>        
        public EntityKey CompteFournisseurKey
        {
            get
            {
                return GetValue(CompteFournisseurKeyProperty);
            }
            set
            {
                SetValue(CompteFournisseurKeyProperty, value);
            }
        }

        /// <summary>
        /// Clé d'un compte primeur pour lookup
        /// </summary>
        public static readonly ViewValueProperty<FamilleTiersView, EntityKey> ComptePrimeurKeyProperty;

        /// <summary>
        /// Nom : ComptePrimeurKey
        /// Clé d'un compte primeur pour lookup
        /// </summary>        
        public EntityKey ComptePrimeurKey
        {
            get
            {
                return GetValue(ComptePrimeurKeyProperty);
            }
            set
            {
                SetValue(ComptePrimeurKeyProperty, value);
            }
        }

        /// <summary>Instance de la vue</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FamilleTiers, FamilleTiersView> FamilleTiersViewInstance;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> CategorieTarifaireProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> CodeProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> CompteClientProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> CompteFournisseurProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> ComptePrimeurProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> DelaiReglementProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?> DepotIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?> EncoursAutoriseProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<FamilleTiers, FamilleTiersView, Guid> EntreprisesProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> EnvoiAutoEmailProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> FamilleClientProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> FamilleFournisseurProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, Guid> IdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, TiersCst.IdentificationParDefautEnum> IdentificationParDefautProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> InutilisableProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> LibelleProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> ModeReglementProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> RadicalCpteClientProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> RadicalCpteFournisseurProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?> RepresentantIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?> RistourneLigneProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?> RistournePiedProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> SituationTVAIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<FamilleTiers, FamilleTiersView, string> TaxesProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?> TitreIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?> TransporteurIdProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, TiersCst.TypeFacturationEnum> TypeFacturationProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> TypeFacturationPortProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> TypeRegroupementBLProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> TypeRegroupementCMProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, string> TypeRegroupementRSProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> VisibiliteProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<FamilleTiers, FamilleTiersView, FormeDocumentTiers, FormeDocumentTiersView> FormesDocumentsProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FamilleTiers, FamilleTiersView, bool?> EstDocCompatibleEDIProperty;

        /// <summary>
        /// Déclaration des propriétés de la vue
        /// </summary>
        static FamilleTiersView()
        {
            VisibiliteInfosComptablesProperty = new ViewValueProperty<FamilleTiersView, Visibility>("VisibiliteInfosComptables");
            CompteClientKeyProperty = new ViewValueProperty<FamilleTiersView, EntityKey>("CompteClientKey", ViewPropertyOptions.Updatable);
            CompteFournisseurKeyProperty = new ViewValueProperty<FamilleTiersView, EntityKey>("CompteFournisseurKey", ViewPropertyOptions.Updatable);
            ComptePrimeurKeyProperty = new ViewValueProperty<FamilleTiersView, EntityKey>("ComptePrimeurKey", ViewPropertyOptions.Updatable);
            FamilleTiersViewInstance = new EntityInstanceProperty<FamilleTiers, FamilleTiersView>();
            CategorieTarifaireProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("CategorieTarifaire");
            CodeProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("Code");
            CompteClientProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("CompteClient");
            CompteFournisseurProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("CompteFournisseur");
            ComptePrimeurProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("ComptePrimeur");
            DelaiReglementProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("DelaiReglement");
            DepotIdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?>("DepotId");
            EncoursAutoriseProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?>("EncoursAutorise");
            EntreprisesProperty = new EntityListPrimitiveProperty<FamilleTiers, FamilleTiersView, Guid>("Entreprises");
            EnvoiAutoEmailProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("EnvoiAutoEmail");
            FamilleClientProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("FamilleClient");
            FamilleFournisseurProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("FamilleFournisseur");
            IdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, Guid>("Id");
            IdentificationParDefautProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, TiersCst.IdentificationParDefautEnum>("IdentificationParDefaut");
            InutilisableProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("Inutilisable");
            LibelleProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("Libelle");
            ModeReglementProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("ModeReglement");
            RadicalCpteClientProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("RadicalCpteClient");
            RadicalCpteFournisseurProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("RadicalCpteFournisseur");
            RepresentantIdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?>("RepresentantId");
            RistourneLigneProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?>("RistourneLigne");
            RistournePiedProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, decimal?>("RistournePied");
            SituationTVAIdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("SituationTVAId");
            TaxesProperty = new EntityListPrimitiveProperty<FamilleTiers, FamilleTiersView, string>("Taxes");
            TitreIdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?>("TitreId");
            TransporteurIdProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, Guid?>("TransporteurId");
            TypeFacturationProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, TiersCst.TypeFacturationEnum>("TypeFacturation");
            TypeFacturationPortProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("TypeFacturationPort");
            TypeRegroupementBLProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("TypeRegroupementBL");
            TypeRegroupementCMProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("TypeRegroupementCM");
            TypeRegroupementRSProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, string>("TypeRegroupementRS");
            VisibiliteProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("Visibilite");
            FormesDocumentsProperty = new EntityListProperty<FamilleTiers, FamilleTiersView, FormeDocumentTiers, FormeDocumentTiersView>("FormesDocuments");
            EstDocCompatibleEDIProperty = new EntityValueProperty<FamilleTiers, FamilleTiersView, bool?>("EstDocCompatibleEDI");

            CodeProperty.MaxLength = 5;
            LibelleProperty.MaxLength = 30;
            SituationTVAIdProperty.MaxLength = 1;
            TitreIdProperty.MaxLength = 5;
            CategorieTarifaireProperty.MaxLength = 5;
            ModeReglementProperty.MaxLength = 5;
            RepresentantIdProperty.MaxLength = 7;
            DelaiReglementProperty.MaxLength = 5;
            TypeFacturationPortProperty.MaxLength = 1;
            TransporteurIdProperty.MaxLength = 7;

            CodeProperty.CharacterCasing = CharacterCasing.Upper;
            CodeProperty.FilterCharMode = FilterCharMode.Include;
            CodeProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;

            RistourneLigneProperty.FormatText = "#0.00";
            RistourneLigneProperty.FixedDecimal = true;
            RistourneLigneProperty.FilterChar = "-";
            RistourneLigneProperty.FilterCharMode = FilterCharMode.Exclude;

            RistournePiedProperty.FormatText = "#0.00";
            RistournePiedProperty.FixedDecimal = true;
            RistournePiedProperty.FilterChar = "-";
            RistournePiedProperty.FilterCharMode = FilterCharMode.Exclude;

            EncoursAutoriseProperty.FormatText = "#0.00";
            EncoursAutoriseProperty.FixedDecimal = true;
            EncoursAutoriseProperty.FilterChar = "-";
            EncoursAutoriseProperty.FilterCharMode = FilterCharMode.Exclude;

            CompteClientKeyProperty.Changing += CompteClientKeyProperty_Changing;
            ComptePrimeurKeyProperty.Changing += ComptePrimeurKeyProperty_Changing;
            CompteFournisseurKeyProperty.Changing += CompteFournisseurKeyProperty_Changing;
            FamilleClientProperty.Changed += FamilleClientProperty_Changed;
        }

        /// <summary>
        /// Abonnement aux événements de la vue
        /// </summary>
        public FamilleTiersView()
        {
            FamilleTiersViewInstance.SetDefaultValues += FamilleTiersViewInstance_SetDefaultValues;
            FamilleTiersViewInstance.Validating += FamilleTiersViewInstance_Validating;
            FamilleTiersViewInstance.Initialized += FamilleTiersViewInstance_Initialized;
            CodeProperty.Changing += CodeProperty_Changing;

            Lanlavik.GC.GestionCom.Compta.Lookup.Compte.CompteLookupModule.LookupEvents[CompteClientKeyProperty].Initialize += CompteClientKey_Initialize;
            Lanlavik.GC.GestionCom.Compta.Lookup.Compte.CompteLookupModule.LookupEvents[CompteFournisseurKeyProperty].Initialize += CompteFournisseurKey_Initialize;
            Lanlavik.GC.GestionCom.Compta.Lookup.Compte.CompteLookupModule.LookupEvents[ComptePrimeurKeyProperty].Initialize += ComptePrimeurKey_Initialize;

            CompteClientKeyProperty.Changed += CompteClientKeyProperty_Changed;
            CompteFournisseurKeyProperty.Changed += CompteFournisseurKeyProperty_Changed;
            ComptePrimeurKeyProperty.Changed += ComptePrimeurKeyProperty_Changed;

            RadicalCpteClientProperty.Changing += RadicalCpteClientProperty_Changing;
            RadicalCpteFournisseurProperty.Changing += RadicalCpteFournisseurProperty_Changing;

            CompteClientKeyProperty.Changing += CompteClientKeyProperty_Changing;
            CompteFournisseurKeyProperty.Changing += CompteFournisseurKeyProperty_Changing;
            ComptePrimeurKeyProperty.Changing += ComptePrimeurKeyProperty_Changing;

            TitreLookupModuleGC.LookupEvents[TitreIdProperty].Initialize += FamilleTiersView_Initialize;
        }

        /// <summary>
        /// Réagir à la modification du compte clients
        /// </summary>
        /// <param name="sender">Instance source de l'événement</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private void CompteClientKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                e.EntityView.CompteClient = (string)e.CurrentValue["NumeroCompte"];
            }
            else
            {
                e.EntityView.CompteClient = null;
            }
        }

        /// <summary>
        /// Réagir à la modification du compte primeur
        /// </summary>
        /// <param name="sender">Instance source de l'événement</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private void ComptePrimeurKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                e.EntityView.ComptePrimeur = (string)e.CurrentValue["NumeroCompte"];
            }
            else
            {
                e.EntityView.ComptePrimeur = null;
            }
        }
        /// <summary>
        /// Réagir à la modification  du compte fournisseur
        /// </summary>
        /// <param name="sender">Instance source de l'événement</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private void CompteFournisseurKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.CurrentValue != null)
            {
                e.EntityView.CompteFournisseur = (string)e.CurrentValue["NumeroCompte"];
            }
            else
            {
                e.EntityView.CompteFournisseur = null;
            }
        }

        /// <summary>
        /// Réagir à la proposition de modification de la code
        /// </summary>

        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, string> e)
        {
            if (!String.IsNullOrEmpty(e.ProposedValue))
            {
                ///Verif code existe
                BusinessResult<bool> returnedResult = Lanlavik.ServiceModel.ServiceProviderHelper<IFamilleTiersService>.Instance.VerifierExistenceCodeDansFamilleTiers(e.ProposedValue);
                if (CheckBusinessResult(returnedResult) && returnedResult.Value == true)
                {

                    e.BusinessResult.AddError(() => UpdatingEntity.Code,
                        BusinessErrorKindsGestionCom.FamilleTiers.CodeFamilleExiste, BusinessErrorResGestionCom.FamilleTiers.CodeFamilleExiste);
                }
            }
        }

        /// <summary>
        /// Réagir à la proposition de modification du radical cpt
        /// </summary>
        private void RadicalCpteFournisseurProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, string> e)
        {
            IComptaUIRulesDataProvider compteComptaUIRuleProvider = Module as IComptaUIRulesDataProvider;
            if (e.EntityView.FamilleFournisseur == true)
            {
                if (compteComptaUIRuleProvider != null)
                {
                    e.BusinessResult.Merge(ComptaUIRules.ControlerLongueurRadical(e.ProposedValue, compteComptaUIRuleProvider));
                }

                ///cf COMUi522908 Contrôler la validité du radical de compte fournisseur
                BusinessResult<bool> resultApp = ComptaUIRules.VerifierAppartenanceIntervalleCompte(null, e.ProposedValue, ComptaCst.IntervalleCompte.IntervalleTiers);
                if (resultApp.IsSuccess == false || resultApp.Value == false)
                {
                    e.BusinessResult.AddError(() => e.EntityView.RadicalCpteFournisseur,
                         BusinessErrorKindsGestionCom.ListeParamComptable.RadicalIntervalleTiers, BusinessErrorResGestionCom.ListeParamComptable.RadicalIntervalleTiers);

                }
            }
        }

        /// <summary>
        /// Réagir à la proposition de modification du radical cpt
        /// </summary>
        private void RadicalCpteClientProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, string> e)
        {
            IComptaUIRulesDataProvider compteComptaUIRuleProvider = Module as IComptaUIRulesDataProvider;
            if (e.EntityView.FamilleClient == true)
            {
                if (compteComptaUIRuleProvider != null)
                {
                    e.BusinessResult.Merge(ComptaUIRules.ControlerLongueurRadical(e.ProposedValue, compteComptaUIRuleProvider));
                }

                ///cf COMUi522908 Contrôler la validité du radical de compte client
                BusinessResult<bool> resultApp = ComptaUIRules.VerifierAppartenanceIntervalleCompte(null, e.ProposedValue, ComptaCst.IntervalleCompte.IntervalleTiers);
                if (resultApp.IsSuccess == false || resultApp.Value == false)
                {
                    e.BusinessResult.AddError(() => e.EntityView.RadicalCpteClient,
                            BusinessErrorKindsGestionCom.ListeParamComptable.RadicalIntervalleTiers, BusinessErrorResGestionCom.ListeParamComptable.RadicalIntervalleTiers);

                }
            }
        }


        /// <summary>
        /// Retourner le libellé de la situation TVA
        /// </summary>        
        [DependOn("SituationTVAId")]
        public string SituationTVALib
        {
            get
            {
                var resultElement = Module.InstanceFor<SituationTVAUIService>().DonnerElement(SituationTVAId);
                if (CheckBusinessResult(resultElement) && resultElement.Value != null)
                {
                    return resultElement.Value.Libelle;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Modification de la cle família client.
        /// </summary>
        /// <param name="sender">Instance ayant propagé l'événement.</param>
        /// <param name="e">Arguments contenant les données de l'événement.</param>
        private static void FamilleClientProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FamilleTiers, FamilleTiersView, bool?> e)
        {
            FamilleTiersRules.ReagirChangementTypeClient(e.EntityView.UpdatingEntity, e.CurrentValue.Value);
            e.EntityView.EstDocCompatibleEDI = e.EntityView.UpdatingEntity.EstDocCompatibleEDI;
        }
        
        /// <summary>
        /// Retourner le libellé du délai de règlement
        /// </summary>        
        [DependOn("DelaiReglement")]
        public string DelaiReglementLibelle
        {
            get
            {
                var resultElement = Module.InstanceFor<DelaiReglementUIService>().DonnerElement(DelaiReglement);
                if (CheckBusinessResult(resultElement) && resultElement.Value != null)
                {
                    return resultElement.Value.Libelle;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Action du service de donnée : EntityViewBase<FamilleTiers>
        /// </summary>
        /// <param name="sender">Module impliqué.</param>
        /// <param name="e">Données de l'événement.</param>
        private void FamilleTiersViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<FamilleTiers, FamilleTiersView> e)
        {
            IComptaUIRulesDataProvider compteComptaUIRuleProvider = Module as IComptaUIRulesDataProvider;
            if (compteComptaUIRuleProvider != null)
            {
                BusinessResult businessResult = new BusinessResult();

                businessResult.Merge(ComptaUIRules.InitialiserChampRadicalTiers(RadicalCpteClientProperty, compteComptaUIRuleProvider));
                businessResult.Merge(ComptaUIRules.InitialiserChampRadicalTiers(RadicalCpteFournisseurProperty, compteComptaUIRuleProvider));

                CheckBusinessResult(businessResult);
            }

            if (!String.IsNullOrEmpty(e.EntityView.CompteClient) || !String.IsNullOrEmpty(e.EntityView.CompteFournisseur)
                || !String.IsNullOrEmpty(e.EntityView.ComptePrimeur))
            {//On recupere l'exercice pour comptible                
                var result = Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceaADateTravailOuDernierExerciceOuvert(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);
                if (CheckBusinessResult(result) && result.Value != null)
                {
                    if (!String.IsNullOrEmpty(e.EntityView.CompteClient))
                    {
                        CompteClientKey = CompteComptableRules.CreateCompte(e.EntityView.CompteClient,
                                                                                InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
                                                                                result.Value.CodeExercice);
                    }

                    if (!String.IsNullOrEmpty(e.EntityView.CompteFournisseur))
                    {
                        CompteFournisseurKey = CompteComptableRules.CreateCompte(e.EntityView.CompteFournisseur,
                                                                                InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
                                                                                result.Value.CodeExercice);
                    }

                    if (!String.IsNullOrEmpty(e.EntityView.ComptePrimeur))
                    {
                        ComptePrimeurKey = CompteComptableRules.CreateCompte(e.EntityView.ComptePrimeur,
                                                                                InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
                                                                                result.Value.CodeExercice);
                    }
                }
            }

            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif == false)
            {
                VisibiliteInfosComptables = Visibility.Collapsed;
            }
            else
            {
                VisibiliteInfosComptables = Visibility.Visible;
            }
        }
        
        /// <summary>
        /// Action du service d'initialisation : EntityViewBase<FamilleTiers>.
        /// </summary>
        /// <param name="sender">Module impliqué.</param>
        /// <param name="e">Données de l'événement.</param>
        private static void FamilleTiersViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FamilleTiers, FamilleTiersView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.EnvoiAutoEmail = false;
            e.NewEntity.TypeFacturation = TiersCst.TypeFacturationEnum.ParDefaut;
            e.NewEntity.TypeRegroupementBL = "N";
            e.NewEntity.TypeRegroupementCM = "N";
            e.NewEntity.TypeRegroupementRS = "N";
            e.NewEntity.Visibilite = true;
            e.NewEntity.Inutilisable = false;

            //IS22920 On est en sans compta on met les valeurs par défaut qui filtre les compte engagement
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve && InfosDossierUIContext.DefaultContext.PossedeModuleERPActif == false)
            {
                e.NewEntity.RadicalCpteClient = "411";
                e.NewEntity.RadicalCpteFournisseur = "401";
                e.NewEntity.CompteClient = "4110000000";
                e.NewEntity.CompteFournisseur = "4010000000";                
            }                       

            foreach (FormeDocumentTiers LigneForme in e.NewEntity.FormesDocuments)
            {
                LigneForme.NbExemplaires = 1;
            }
        }

        /// <summary>
        /// Action du service de donnée : EntityViewBase<FamilleTiers>
        /// </summary>
        /// <param name="sender">Module impliqué.</param>
        /// <param name="e">Données de l'événement.</param>
        private void FamilleTiersViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FamilleTiers, FamilleTiersView> e)
        {
            FamilleTiers target = e.EntityView.UpdatingEntity;
            CheckBusinessResult(FamilleTiersRules.ValiderFamilleTiers(target));
        }

        /// <summary>
        /// Controle l’existence du compte dans le plan comptable
        /// </summary>
        /// <param name="entityKey">Cle du compte</param>
        /// <returns>Result business</returns>
        private BusinessResult ControlerCompte(EntityKey entityKey)
        {
            BusinessResult result = new BusinessResult();
            IComptaUIRulesDataProvider compteComptaUIRuleProvider = Module as IComptaUIRulesDataProvider;

            if (entityKey["NumeroCompte"] == null)
            {
                return result;
            }

            if (compteComptaUIRuleProvider != null)
            {
                var compte = new Compte()
                {
                    NumeroCompte = entityKey["NumeroCompte"].ToString(),
                    Exercice = (int)entityKey["Exercice"],
                    Societe = (Guid)entityKey["Societe"]
                };
                result.Merge(ComptaUIRules.ControlerCompteCentralisateurTiers(compte, compteComptaUIRuleProvider));
            }

            return result;
        }

        /// <summary>
        /// Réagir à la proposition de modification du compte
        /// </summary>
        /// <param name="sender">InputPropertyDescript source de la modification de la propriété</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private static void CompteClientKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(e.EntityView.ControlerCompte(e.ProposedValue));
            }
        }
        /// <summary>
        /// Réagir à la proposition de modification du compte
        /// </summary>
        /// <param name="sender">InputPropertyDescript source de la modification de la propriété</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private static void ComptePrimeurKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(e.EntityView.ControlerCompte(e.ProposedValue));
            }
        }
        /// <summary>
        /// Réagir à la proposition de modification du compte
        /// </summary>
        /// <param name="sender">InputPropertyDescript source de la modification de la propriété</param>
        /// <param name="e">Données associées à la modification de la propriété</param>
        private static void CompteFournisseurKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FamilleTiers, FamilleTiersView, EntityKey> e)
        {
            if (e.ProposedValue != null)
            {
                e.BusinessResult.Merge(e.EntityView.ControlerCompte(e.ProposedValue));
            }
        }

        /// <summary>
        /// Descend la liste des compte qu'e l'utilisateur peut sélectionner
        /// </summary>        
        private void CompteClientKey_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Compta.CompteParams> e)
        {
            FamilleTiersUIRules.InitialiserListeCompte(e.Params, Lanlavik.GC.GestionCom.Compta.IntervalleCompteEnum.IntervalleReglementClientChq);            
        }

        /// <summary>
        /// Descend la liste des compte qu'e l'utilisateur peut sélectionner
        /// </summary>        
        private void ComptePrimeurKey_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Compta.CompteParams> e)
        {
            FamilleTiersUIRules.InitialiserListeCompte(e.Params, Lanlavik.GC.GestionCom.Compta.IntervalleCompteEnum.IntervalleReglementPrimeurChq);            
        }

        /// <summary>
        /// Descend la liste des compte qu'e l'utilisateur peut sélectionner
        /// </summary>        
        private void CompteFournisseurKey_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Compta.CompteParams> e)
        {
            FamilleTiersUIRules.InitialiserListeCompte(e.Params, Lanlavik.GC.GestionCom.Compta.IntervalleCompteEnum.IntervalleReglementFournChq);            
        }

        /// <summary>
        /// Initialiser le paramètre de titre pour l'affichage de la saisie du titre
        /// </summary>        
        private void FamilleTiersView_Initialize(object sender, InitializeLookupModuleEventArgs<TitreLookupParam> e)
        {
            e.Params.AfficherSaisieTitre = true;
        }
        
        /// <summary>
        /// Retourner l'intitulé de saisie du titre
        /// </summary>        
        [DependOn("TitreId")]
        public string TitreLibelle 
        {
            get
            {
                if (!TitreId.IsNullOrEmpty())
                {
                    var resultTitre = this.Module.InstanceFor<ParametresTiersBusinessDataProvider>().LireTitre(new Titre() { Id = TitreId.Value });
                    if (CheckBusinessResult(resultTitre) && resultTitre.Value != null)
                    {
                        return resultTitre.Value.Libelle;
                    }
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Retourner le libellé du transporteur
        /// </summary>        
        [DependOn("TransporteurId")]
        public string LibelleTransporteur
        {
            get
            {
                if (!TransporteurId.IsNullOrEmpty())
                {
                    var resultTransporteur = Module.InstanceFor<TransporteurUIService>().DonnerElement(TransporteurId.Value);                    
                    if (CheckBusinessResult(resultTransporteur) && resultTransporteur.Value != null
                        && resultTransporteur.Value.Entreprise != null && resultTransporteur.Value.Entreprise.Description != null)
                    {
                        return EntrepriseDescriptionRules.DonnerNomPrenom(resultTransporteur.Value.Entreprise.Description);
                    }
                }

                return string.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategorieTarifaire
        {
            get { return GetValue(CategorieTarifaireProperty); }
            set { SetValue(CategorieTarifaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteClient
        {
            get { return GetValue(CompteClientProperty); }
            set { SetValue(CompteClientProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CompteFournisseur
        {
            get { return GetValue(CompteFournisseurProperty); }
            set { SetValue(CompteFournisseurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ComptePrimeur
        {
            get { return GetValue(ComptePrimeurProperty); }
            set { SetValue(ComptePrimeurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DelaiReglement
        {
            get { return GetValue(DelaiReglementProperty); }
            set { SetValue(DelaiReglementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DepotId
        {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? EncoursAutorise
        {
            get { return GetValue(EncoursAutoriseProperty); }
            set { SetValue(EncoursAutoriseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<Guid> Entreprises
        {
            get { return GetValue(EntreprisesProperty); }
            set { SetValue(EntreprisesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EnvoiAutoEmail
        {
            get { return GetValue(EnvoiAutoEmailProperty); }
            set { SetValue(EnvoiAutoEmailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? FamilleClient
        {
            get { return GetValue(FamilleClientProperty); }
            set { SetValue(FamilleClientProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? FamilleFournisseur
        {
            get { return GetValue(FamilleFournisseurProperty); }
            set { SetValue(FamilleFournisseurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TiersCst.IdentificationParDefautEnum IdentificationParDefaut
        {
            get { return GetValue(IdentificationParDefautProperty); }
            set { SetValue(IdentificationParDefautProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Inutilisable
        {
            get { return GetValue(InutilisableProperty); }
            set { SetValue(InutilisableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ModeReglement
        {
            get { return GetValue(ModeReglementProperty); }
            set { SetValue(ModeReglementProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RadicalCpteClient
        {
            get { return GetValue(RadicalCpteClientProperty); }
            set { SetValue(RadicalCpteClientProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string RadicalCpteFournisseur
        {
            get { return GetValue(RadicalCpteFournisseurProperty); }
            set { SetValue(RadicalCpteFournisseurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? RepresentantId
        {
            get { return GetValue(RepresentantIdProperty); }
            set { SetValue(RepresentantIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? RistourneLigne
        {
            get { return GetValue(RistourneLigneProperty); }
            set { SetValue(RistourneLigneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? RistournePied
        {
            get { return GetValue(RistournePiedProperty); }
            set { SetValue(RistournePiedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string SituationTVAId
        {
            get { return GetValue(SituationTVAIdProperty); }
            set { SetValue(SituationTVAIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<string> Taxes
        {
            get { return GetValue(TaxesProperty); }
            set { SetValue(TaxesProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? TitreId
        {
            get { return GetValue(TitreIdProperty); }
            set { SetValue(TitreIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? TransporteurId
        {
            get { return GetValue(TransporteurIdProperty); }
            set { SetValue(TransporteurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TiersCst.TypeFacturationEnum TypeFacturation
        {
            get { return GetValue(TypeFacturationProperty); }
            set { SetValue(TypeFacturationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeFacturationPort
        {
            get { return GetValue(TypeFacturationPortProperty); }
            set { SetValue(TypeFacturationPortProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeRegroupementBL
        {
            get { return GetValue(TypeRegroupementBLProperty); }
            set { SetValue(TypeRegroupementBLProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeRegroupementCM
        {
            get { return GetValue(TypeRegroupementCMProperty); }
            set { SetValue(TypeRegroupementCMProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string TypeRegroupementRS
        {
            get { return GetValue(TypeRegroupementRSProperty); }
            set { SetValue(TypeRegroupementRSProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
            set { SetValue(VisibiliteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<FormeDocumentTiersView> FormesDocuments
        {
            get { return GetValue(FormesDocumentsProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstDocCompatibleEDI
        {
            get { return GetValue(EstDocCompatibleEDIProperty); }
            set { SetValue(EstDocCompatibleEDIProperty, value); }
        }

    }
}
