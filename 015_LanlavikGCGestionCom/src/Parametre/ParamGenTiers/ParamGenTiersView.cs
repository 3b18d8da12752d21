#pragma warning disable
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    public class ParamGenTiersView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers>
    {
        /// <summary>
        /// The property descriptor for the ParamGenTiersViewInstance entity instance.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView> ParamGenTiersViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView>();
    
        /// <summary>
        /// The property descriptor for the CommiAVerserFormeCode property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string> CommiAVerserFormeCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string>("CommiAVerserFormeCode");
    
        /// <summary>
        /// The property descriptor for the CommiVerseesFormeCode property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string> CommiVerseesFormeCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string>("CommiVerseesFormeCode");
    
        /// <summary>
        /// The property descriptor for the FamilleParDefautClientId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<System.Guid>> FamilleParDefautClientIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<System.Guid>>("FamilleParDefautClientId");
    
        /// <summary>
        /// The property descriptor for the FamilleParDefautFournisseurtId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<System.Guid>> FamilleParDefautFournisseurtIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<System.Guid>>("FamilleParDefautFournisseurtId");
    
        /// <summary>
        /// The property descriptor for the HistoCommiFormeCode property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string> HistoCommiFormeCodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string>("HistoCommiFormeCode");
    
        /// <summary>
        /// The property descriptor for the Id property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Guid>("Id");
    
        /// <summary>
        /// The property descriptor for the ModeCalculStat property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.ModeCalculStatClientEnum> ModeCalculStatProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.ModeCalculStatClientEnum>("ModeCalculStat");
    
        /// <summary>
        /// The property descriptor for the NbCaracteresNom property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<int>> NbCaracteresNomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<int>>("NbCaracteresNom");
    
        /// <summary>
        /// The property descriptor for the NbCaracteresPrenom property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<int>> NbCaracteresPrenomProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, System.Nullable<int>>("NbCaracteresPrenom");
    
        /// <summary>
        /// The property descriptor for the PaysParDefautClientId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string> PaysParDefautClientIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string>("PaysParDefautClientId");
    
        /// <summary>
        /// The property descriptor for the PaysParDefautFournisseurId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string> PaysParDefautFournisseurIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, string>("PaysParDefautFournisseurId");
    
        /// <summary>
        /// The property descriptor for the TypeCodification property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.TypeCodificationTiersEnum> TypeCodificationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.TypeCodificationTiersEnum>("TypeCodification");
    
        /// <summary>
        /// The property descriptor for the ListeZonesLibres property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView> ListeZonesLibresProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.TiersZoneLibre, TiersZoneLibreView>("ListeZonesLibres");
    
        /// <summary>
        /// The property descriptor for the ListeMotsASupprimerCodification property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.MotASupprimerCodification, MotASupprimerCodificationView> ListeMotsASupprimerCodificationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ParamGenTiers, ParamGenTiersView, Lanlavik.GC.GestionCom.Tiers.MotASupprimerCodification, MotASupprimerCodificationView>("ListeMotsASupprimerCodification");
    
        /// <summary>
        /// Initializes a new instance of the ParamGenTiersView class.
        /// </summary>
        public ParamGenTiersView()
        {

            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupModule, Lanlavik.GC.Common.FormImpression, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.FormImpression>, string, Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>.LookupEvents[CommiAVerserFormeCodeProperty].Initialize += LookupEventsManagerEtatComission_Initialize;
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupModule, Lanlavik.GC.Common.FormImpression, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.FormImpression>, string, Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>.LookupEvents[CommiVerseesFormeCodeProperty].Initialize += LookupEventsManagerEtatComission_Initialize;
            Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupModule, Lanlavik.GC.Common.FormImpression, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.FormImpression>, string, Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter, Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter>>.LookupEvents[HistoCommiFormeCodeProperty].Initialize += LookupEventsManagerHistComission_Initialize;
        
            MotASupprimerCodificationView.MotASupprimerCodificationViewInstance.Validating += MotASupprimerCodificationViewInstance_Validating;
        
        }
    
        private void MotASupprimerCodificationViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Tiers.MotASupprimerCodification, MotASupprimerCodificationView> e)
        {
            e.EntityView.CheckBusinessResult(
                Lanlavik.GC.GestionCom.Tiers.ParamGenTiersRules.ValiderCodification(
                    e.EntityView.UpdatingEntity, 
                    this.UpdatingEntity.ListeMotsASupprimerCodification));
        }
    
        private void LookupEventsManagerEtatComission_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypFormEtatCommissions;
        }
        private void LookupEventsManagerHistComission_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            e.Params.FormType = Lanlavik.GC.Common.CommonCst.TypForm.TypFormHistComissions;
        }
    
        [Lanlavik.Data.DependOnAttribute("TypeCodification")]
        public Lanlavik.Rights.RightType CodificationAutoRightType
        {
            get { return (TypeCodification == Lanlavik.GC.GestionCom.Tiers.TypeCodificationTiersEnum.Automa ? Lanlavik.Rights.RightType.Normal : Lanlavik.Rights.RightType.DependingOnUI); }
        }
                
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommiAVerserFormeCode
        {
            get { return GetValue<string>(CommiAVerserFormeCodeProperty); }
            set { SetValue(CommiAVerserFormeCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CommiVerseesFormeCode
        {
            get { return GetValue<string>(CommiVerseesFormeCodeProperty); }
            set { SetValue(CommiVerseesFormeCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FamilleParDefautClientId
        {
            get { return GetValue<System.Nullable<System.Guid>>(FamilleParDefautClientIdProperty); }
            set { SetValue(FamilleParDefautClientIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FamilleParDefautFournisseurtId
        {
            get { return GetValue<System.Nullable<System.Guid>>(FamilleParDefautFournisseurtIdProperty); }
            set { SetValue(FamilleParDefautFournisseurtIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string HistoCommiFormeCode
        {
            get { return GetValue<string>(HistoCommiFormeCodeProperty); }
            set { SetValue(HistoCommiFormeCodeProperty, value); }
        }

        /// <summary>
        /// Paramétrage général Tiers Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.ModeCalculStatClientEnum ModeCalculStat
        {
            get { return GetValue<Lanlavik.GC.GestionCom.Tiers.ModeCalculStatClientEnum>(ModeCalculStatProperty); }
            set { SetValue(ModeCalculStatProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbCaracteresNom
        {
            get { return GetValue<System.Nullable<int>>(NbCaracteresNomProperty); }
            set { SetValue(NbCaracteresNomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> NbCaracteresPrenom
        {
            get { return GetValue<System.Nullable<int>>(NbCaracteresPrenomProperty); }
            set { SetValue(NbCaracteresPrenomProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysParDefautClientId
        {
            get { return GetValue<string>(PaysParDefautClientIdProperty); }
            set { SetValue(PaysParDefautClientIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string PaysParDefautFournisseurId
        {
            get { return GetValue<string>(PaysParDefautFournisseurIdProperty); }
            set { SetValue(PaysParDefautFournisseurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Tiers.TypeCodificationTiersEnum TypeCodification
        {
            get { return GetValue<Lanlavik.GC.GestionCom.Tiers.TypeCodificationTiersEnum>(TypeCodificationProperty); }
            set { SetValue(TypeCodificationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<TiersZoneLibreView> ListeZonesLibres
        {
            get { return GetValue<Lanlavik.Windows.Data.ListView<TiersZoneLibreView>>(ListeZonesLibresProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<MotASupprimerCodificationView> ListeMotsASupprimerCodification
        {
            get { return GetValue<Lanlavik.Windows.Data.ListView<MotASupprimerCodificationView>>(ListeMotsASupprimerCodificationProperty); }
        }
    } // ParamGenTiersView
} // Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
#pragma warning restore
