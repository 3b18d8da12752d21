namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public partial class GRCRelationFiltreView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.GRCRelationFiltre>
    {
        #region InstanceProperty

        /// <summary>
        /// Property describing GRCRelationFiltreViewInstance
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GRCRelationFiltre, GRCRelationFiltreView> GRCRelationFiltreViewInstance =
            new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<GRCRelationFiltre, GRCRelationFiltreView>();

        #endregion

        #region Properties

        /// <summary>
        /// Property describing DateAuPlusTard
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GRCRelationFiltre, GRCRelationFiltreView, System.Nullable<System.DateTime>> DateAuPlusTardProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GRCRelationFiltre, GRCRelationFiltreView, System.Nullable<System.DateTime>>("DateAuPlusTard");

        /// <summary>
        /// Property describing DateAuPlusTot
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GRCRelationFiltre, GRCRelationFiltreView, System.Nullable<System.DateTime>> DateAuPlusTotProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<GRCRelationFiltre, GRCRelationFiltreView, System.Nullable<System.DateTime>>("DateAuPlusTot");

        /// <summary>
        /// Property describing ListeMoyenContact
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GRCRelationFiltre, GRCRelationFiltreView, Lanlavik.GC.GestionCom.Tiers.TypeDeContact, Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact.TypeDeContactView> ListeMoyenContactProperty =
            new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<GRCRelationFiltre, GRCRelationFiltreView, Lanlavik.GC.GestionCom.Tiers.TypeDeContact, Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact.TypeDeContactView>("ListeMoyenContact");

        #endregion

        #region Commands

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.GRCRelationFiltre>.ViewCommandProperty<GRCRelationFiltreView> TypesDeContactCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.GRCRelationFiltre>.ViewCommandProperty<GRCRelationFiltreView>("TypesDeContactCommand", new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<GRCRelationFiltreView>>(TypesDeContactCommandProperty_Execute));

        public Lanlavik.Windows.Input.ViewCommand TypesDeContactCommand
        {
            get
            {
                return this.GetValue(TypesDeContactCommandProperty);
            }
        }
        #endregion

        #region PropertiesAccessor

        /// <summary>
        /// Get / Set DateAuPlusTard value
        /// </summary>
        public System.Nullable<System.DateTime> DateAuPlusTard
        {
            get
            {
                return this.GetValue(DateAuPlusTardProperty);
            }
			set
			{
                this.SetValue(DateAuPlusTardProperty, value);
			}
        }

        /// <summary>
        /// Get / Set DateAuPlusTot value
        /// </summary>
        public System.Nullable<System.DateTime> DateAuPlusTot
        {
            get
            {
                return this.GetValue(DateAuPlusTotProperty);
            }
			set
			{
                this.SetValue(DateAuPlusTotProperty, value);
			}
        }

        /// <summary>
        /// Get ListeMoyenContact value
        /// </summary>
        public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact.TypeDeContactView> ListeMoyenContact
        {
            get
            {
                return this.GetValue(ListeMoyenContactProperty);
            }
        }

        #endregion

    }
}
