namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    #pragma warning disable 0109

    // Entity view [IGC1A0C3B-72C3-48DC-AFBD-48959B6662F1]
    public partial class PurgeHistoriqueUIView : Lanlavik.Windows.Data.EntityViewBase<PurgeHistoriqueUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView> PurgeHistoriqueUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView>();

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.GestionCom.Utilitaires.PurgeHistorique, Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique.PurgeHistoriqueView> PurgeHistoriqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.GestionCom.Utilitaires.PurgeHistorique, Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique.PurgeHistoriqueView>("PurgeHistorique");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView> ListeEntreprisesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.Tiers.EntrepriseFacturante, Lanlavik.GC.Common.Tiers.EntrepriseFacturanteView>("ListeEntreprises");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.ExoComptaSocie, Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView> ListeExercicesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.ExoComptaSocie, Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView>("ListeExercices");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.ExoComptaSocie, Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView> ListeExercicesPurgesOKProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, Lanlavik.GC.Common.ExoComptaSocie, Lanlavik.GC.GestionCom.Utilitaires.Lookup.ExoComptaSocieView>("ListeExercicesPurgesOK");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Nullable<bool>> CuverieActiveProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Nullable<bool>>("CuverieActive");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Nullable<System.DateTime>> DateActivationCuverieProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Nullable<System.DateTime>>("DateActivationCuverie");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Guid> SocieteIdCourantProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PurgeHistoriqueUI, PurgeHistoriqueUIView, System.Guid>("SocieteIdCourant");
    }

    #pragma warning restore 0109
}
