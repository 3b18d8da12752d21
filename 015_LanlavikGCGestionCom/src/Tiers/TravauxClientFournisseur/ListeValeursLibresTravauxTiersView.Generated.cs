namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    /// <summary>View class for entity ListeValeursLibresTravauxTiers</summary>
    public class ListeValeursLibresTravauxTiersView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers>
    {
        /// <summary>Instance provider</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView> ListeValeursLibresTravauxTiersViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView>();

        #region Generated properties

        /// <summary>Property ValeurZoneLibreTravaux view public accessor</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ValeurZoneLibreTravauxTiersView> ValeurZoneLibreTravaux
        {
            get
            {
                return base.GetValue<Lanlavik.Windows.Data.ListView<ValeurZoneLibreTravauxTiersView>>(ValeurZoneLibreTravauxProperty);
            }
        }
        
        /// <summary>Static property description for ValeurZoneLibreTravaux</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView, Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView> ValeurZoneLibreTravauxProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView, Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTravauxTiers, ValeurZoneLibreTravauxTiersView>("ValeurZoneLibreTravaux");
        /// <summary>Accesseur public pour la propriété IdFictifOutils de la vue</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get
            {
                return base.GetValue<System.Guid>(IdFictifOutilsProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdFictifOutilsProperty, value);
            }
        }
        
        /// <summary>Description statique de la propriété IdFictifOutils</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView, System.Guid>("IdFictifOutils");
        #endregion
    }
}
