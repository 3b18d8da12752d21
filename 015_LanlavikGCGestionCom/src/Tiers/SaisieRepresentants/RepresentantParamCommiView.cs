#region Based on the custom template : UIForm.cs
using System;
using System.Text;
using System.Windows;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

using Lanlavik;
using Lanlavik.ApplicationBlocks.Exceptions;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Behavior;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.PathTree;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Documents;
using Lanlavik.Windows.Threading;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Data.Licence; //InstalledLicenceBase
using Lanlavik.Progiciel.Data.Access.Behavior;
using Lanlavik.Progiciel.ServiceModel; //pour ClientContext
using Lanlavik.ServiceModel.Security;
using Lanlavik.ServiceModel.Utils;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UI.FormTools;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;

using Lanlavik.GC.Contracts;
using Lanlavik.GC.Client;
using Lanlavik.GC.Client.Operations;
using Lanlavik.GC.Client.ValueLists;

using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.UIEntities;

using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.UIEntities;

using Lanlavik.ApplicationBlocks.Operations;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Operations;
using Lanlavik.GC.GestionCom.Operations;
using Lanlavik.GC.UIContracts;
#endregion
namespace Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Représente un view class pour l'entité: RepresentantParamCommi
    /// </summary>
    public class RepresentantParamCommiView : EntityViewBase<RepresentantParamCommi>
    {
        #region Entity Property Definitions
        /// <summary>
        /// Provides an instance of the view property that represents the entire view's entity. 
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<RepresentantParamCommi, RepresentantParamCommiView> RepresentantParamCommiViewInstance = new EntityInstanceProperty<RepresentantParamCommi, RepresentantParamCommiView>();
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: BaseCalculCommissionId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, string> BaseCalculCommissionIdProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, string>("BaseCalculCommissionId");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: DeduireDroitBase.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?> DeduireDroitBaseProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?>("DeduireDroitBase");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: DeduireFraisPort.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?> DeduireFraisPortProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?>("DeduireFraisPort");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: DeduireRistourne.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?> DeduireRistourneProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, bool?>("DeduireRistourne");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: Taux.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, decimal?> TauxProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, decimal?>("Taux");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: VersementCommissionId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, string> VersementCommissionIdProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, string>("VersementCommissionId");
        /// <summary>
        /// Provides an instance of the view property for the corresponding entity field: IdFictifOutils.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<RepresentantParamCommi, RepresentantParamCommiView, System.Guid>("IdFictifOutils");
        #endregion

        #region Variables
        //Afin de forcer l'activation de la règle dépendante et DeduireRistourneProperty et DeduireFraisPortProperty
        //Ces Fof changent de valeur à chaques changements et non pas à sa première valeur true puis false puis changements possibles
        public bool DeduireRistourneAChange { set; get; }
        public bool DeduireFraisPortAChange{ set; get; }
        public string AncienBaseCalculCommissionId { set; get; }
        
        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RepresentantParamCommiView"/> class.
        /// </summary>
        public RepresentantParamCommiView() : base()
        {
            this.DeduireFraisPortAChange = false;
            this.DeduireRistourneAChange = false;
            this.AncienBaseCalculCommissionId = null;
        }
      

        private static void DeduireFraisPortProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, bool?> e)
        {
            e.EntityView.DeduireFraisPortAChange = !e.EntityView.DeduireFraisPortAChange;
        }

        private static void DeduireRistourneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, bool?> e)
        {
            e.EntityView.DeduireRistourneAChange = !e.EntityView.DeduireRistourneAChange;
        }

        /// <summary>
        /// The static constructor for the object.
        /// </summary>
        static RepresentantParamCommiView()
        {
            #region Behaviors declaration
            RepresentantParamCommiViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<RepresentantParamCommi, RepresentantParamCommiView>>(RepresentantParamCommiViewInstance_Validating);
            RepresentantParamCommiViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<RepresentantParamCommi, RepresentantParamCommiView>>(RepresentantParamCommiViewInstance_SetDefaultValues);

            TauxProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<RepresentantParamCommi, RepresentantParamCommiView, decimal?>>(TauxProperty_Changing);
            BaseCalculCommissionIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, string>>(BaseCalculCommissionIdProperty_Changed);
            DeduireFraisPortProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, bool?>>(DeduireFraisPortProperty_Changed);
            DeduireRistourneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, bool?>>(DeduireRistourneProperty_Changed);
            #endregion

            #region Formatting
            TauxProperty.FormatText = "G5";
            #endregion

        }

        static void RepresentantParamCommiViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RepresentantParamCommi, RepresentantParamCommiView> e)
        {
            RepresentantRules.InitialiserParametresCommission(e.NewEntity);
        }

        static void RepresentantParamCommiViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RepresentantParamCommi, RepresentantParamCommiView> e)
        {
            int TAUX_MAX = 100;
            RepresentantParamCommi paramCommiOriginal = e.EntityView.Entity;
            RepresentantParamCommiView view = e.EntityView;

            if (string.IsNullOrWhiteSpace(view.BaseCalculCommissionId))
                view.CheckBusinessError(() => paramCommiOriginal.BaseCalculCommissionId, BusinessErrorKindsGestionCom.Representant.BaseCalculObligatoire, BusinessErrorResGestionCom.Representant.BaseCalculObligatoire);
            else if (string.Equals(view.BaseCalculCommissionId, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase))
            {
                if (view.Taux < 0)
                    view.CheckBusinessError(() => paramCommiOriginal.Taux, Common.BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, Common.BusinessErrorResCommon.ErreursCommunes.MontantNegatif);
            }
            else if (view.Taux < 0 || view.Taux > TAUX_MAX)
                view.CheckBusinessError(() => paramCommiOriginal.Taux, Common.BusinessErrorKindsCommon.ValidationDonnees.TauxDoitEtreEntre0et100, Common.BusinessErrorResCommon.ValidationDonnees.TauxDoitEtreEntre0et100);
        }

        [DependOn("BaseCalculCommissionId")]
        public static Visibility VisibiliteCaseACocherDeductionDroitsDeLaBase
        {
            get
            {
                var pays = new InstalledLicenceBase(ClientContext.Current.InstalledLicence).Country;
                var paysFrance = CommonCst.Pays.Pays_France[CommonCst.Pays.Code_Iso2];
                if (InfosAppliUIContext.DefaultContext.EstLogicielViticole && pays.Equals(paysFrance, StringComparison.OrdinalIgnoreCase))
                    return Visibility.Visible;
                return Visibility.Collapsed;                    
            }
        }
        
        [DependOn("BaseCalculCommissionId")]
        public string LibelleTauxMontant 
        {
            get
            {
                if (EstBaseCalculMontantParQuantite())
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleMontant");
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleTaux");
            }   
        }

        private bool EstBaseCalculMontantParQuantite()
        {
            return string.Equals(this.BaseCalculCommissionId, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase);
        }
        [DependOn("BaseCalculCommissionId")]
        public RightType RightTypeCasesACocher
        {
            get
            {
                if(!EstBaseCalculMontantParQuantite())
                    return RightType.Acces;
                return RightType.Lecture;  
            }
        }
        #endregion

        #region EVENTS (Properties Changed)
        private static void TauxProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepresentantParamCommi, RepresentantParamCommiView, decimal?> e)
        {
            int TAUX_MAX = 100;
            if (string.Equals(e.EntityView.BaseCalculCommissionId, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase))
            {
                if (e.ProposedValue < 0)
                    e.EntityView.CheckBusinessError(Common.BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, Common.BusinessErrorResCommon.ErreursCommunes.MontantNegatif);
            }
            else if (e.ProposedValue < 0 || e.ProposedValue > TAUX_MAX)
                e.EntityView.CheckBusinessError(Common.BusinessErrorKindsCommon.ValidationDonnees.TauxDoitEtreEntre0et100, Common.BusinessErrorResCommon.ValidationDonnees.TauxDoitEtreEntre0et100);            
        }
      
        private static void BaseCalculCommissionIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepresentantParamCommi, RepresentantParamCommiView, string> e)
        {
            if (string.Equals(e.CurrentValue, TiersCst.BaseCalculCommission.IdMontantParQuantite, StringComparison.OrdinalIgnoreCase))
            {
                if (e.EntityView.DeduireDroitBase == true)
                {
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsGestionCom.Representant.BaseCommiSurQuantiteIncompatibleToutesDeductions,
                                                   BusinessErrorResGestionCom.Representant.BaseCommiSurQuantiteIncompatibleToutesDeductions);
                }
                else
                {
                    e.EntityView.CheckBusinessWarning(BusinessErrorKindsGestionCom.Representant.BaseCommiSurQuantiteIncompatibleDeductionsRistourneEtPort,
                                                   BusinessErrorResGestionCom.Representant.BaseCommiSurQuantiteIncompatibleDeductionsRistourneEtPort);
                }
            }
            if (e.EntityView.AncienBaseCalculCommissionId == null)
                e.EntityView.AncienBaseCalculCommissionId = e.OldValue;
        }

        #endregion

        #region Public Properties


        //Affiche le droit de versement en fonction du paramètre VersementCommissionId
        [DependOn("VersementCommissionId")]
        public string DroitAuVersement
        {
            get
            {
                if (string.Equals(this.VersementCommissionId, TiersCst.VersementCommission.IdSurLesVentes, StringComparison.OrdinalIgnoreCase))
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleSurLesVentes");
                else if (string.Equals(this.VersementCommissionId, TiersCst.VersementCommission.IdSurLesEncaissements, StringComparison.OrdinalIgnoreCase))
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieRepresentantsForm.LibelleSurLesEncaissements");
                return string.Empty;

            }
        }
        #endregion


        #region Entity Properties
        /// <summary>
        /// Gets or sets the BaseCalculCommissionId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string BaseCalculCommissionId
        {
            get { return this.GetValue<string>(BaseCalculCommissionIdProperty); }
            set { this.SetValue<string>(BaseCalculCommissionIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DeduireDroitBase.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? DeduireDroitBase
        {
            get { return this.GetValue<bool?>(DeduireDroitBaseProperty); }
            set { this.SetValue<bool?>(DeduireDroitBaseProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DeduireFraisPort.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? DeduireFraisPort
        {
            get { return this.GetValue<bool?>(DeduireFraisPortProperty); }
            set { this.SetValue<bool?>(DeduireFraisPortProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DeduireRistourne.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? DeduireRistourne
        {
            get { return this.GetValue<bool?>(DeduireRistourneProperty); }
            set { this.SetValue<bool?>(DeduireRistourneProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Taux.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Taux
        {
            get { return this.GetValue<decimal?>(TauxProperty); }
            set { this.SetValue<decimal?>(TauxProperty, value); }
        }

        /// <summary>
        /// Gets or sets the VersementCommissionId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string VersementCommissionId
        {
            get { return this.GetValue<string>(VersementCommissionIdProperty); }
            set { this.SetValue<string>(VersementCommissionIdProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IdFictifOutils.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get { return this.GetValue<System.Guid>(IdFictifOutilsProperty); }
            set { this.SetValue<System.Guid>(IdFictifOutilsProperty, value); }
        }
        #endregion
    }
}
