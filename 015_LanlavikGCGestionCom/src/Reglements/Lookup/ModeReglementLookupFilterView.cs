using System;
using System.Linq;
using Lanlavik.Windows.Data;
using IWPropertyDescription = Lanlavik.Windows.Data.PropertyDescription;
using SCR = System.CodeDom.Compiler;
using IWData = Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.GestionCom.Reglements.Lookup
{
    #region Filter

    /// <summary>
    /// Filtre #générique# pour la recherche de Modes de Réglements.
    /// </summary>
    public class ModeReglementLookupFilterView : EntityViewBase<ModeReglementLookupFilter>
    {
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable <ReglementCst.TypeReglementEnum> TypeReglement
        {
            get { return GetValue(TypeReglementProperty); }
            set { SetValue(TypeReglementProperty, value); }
        }
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable <bool> UniquementDisponibleTPV
        {
            get { return GetValue(UniquementDisponibleTPVProperty); }
            set { SetValue(UniquementDisponibleTPVProperty, value); }
        }
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SiteId
        {
            get { return GetValue(SiteIdProperty); }
            set { SetValue(SiteIdProperty, value); }
        }

        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView> ModeReglementLookupFilterViewInstance = new EntityInstanceProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView>();
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Nullable <ReglementCst.TypeReglementEnum>> TypeReglementProperty = new EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Nullable <ReglementCst.TypeReglementEnum>>("TypeReglement");
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Nullable <bool>> UniquementDisponibleTPVProperty = new EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Nullable <bool>>("UniquementDisponibleTPV");
        [SCR.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Guid> SiteIdProperty = new EntityValueProperty<ModeReglementLookupFilter, ModeReglementLookupFilterView, System.Guid>("SiteId");
    }
    #endregion Filter
}
