using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale {

    public partial class ActionCommercialeListeView {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ActionCommercialeListe, ActionCommercialeListeView> ActionCommercialeListeViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ActionCommercialeListe, ActionCommercialeListeView>();

        /// <summary>
        /// Business property description for the 'Code' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>("Code");

        /// <summary>
        /// Business property description for the 'Libelle' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>("Libelle");

        /// <summary>
        /// Business property description for the 'LibellePeriode' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string> LibellePeriodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, string>("LibellePeriode");

        /// <summary>
        /// Business property description for the 'DateDebut' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<System.DateTime>> DateDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<System.DateTime>>("DateDebut");

        /// <summary>
        /// Business property description for the 'DateFin' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<System.DateTime>> DateFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<System.DateTime>>("DateFin");

        /// <summary>
        /// Business property description for the 'EstPeriodique' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<bool>> EstPeriodiqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<bool>>("EstPeriodique");

        /// <summary>
        /// Business property description for the 'ActionCommercialeId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid> ActionCommercialeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid>("ActionCommercialeId");

        /// <summary>
        /// Business property description for the 'PeriodeId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid> PeriodeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid>("PeriodeId");

        /// <summary>
        /// Business property description for the 'Visibilite' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<bool>> VisibiliteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Nullable<bool>>("Visibilite");

        /// <summary>
        /// Business property description for the 'ListeFoireSalonId' business property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid> ListeFoireSalonIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ActionCommercialeListe, ActionCommercialeListeView, System.Guid>("ListeFoireSalonId");

    }

}
