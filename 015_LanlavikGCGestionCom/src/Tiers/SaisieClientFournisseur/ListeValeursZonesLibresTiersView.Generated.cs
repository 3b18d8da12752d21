namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
	
    
    // =====================================================================
    /// <summary>
    /// <see cref="ListeValeursZonesLibresTiersView"/> class.
    /// </summary>
    public class ListeValeursZonesLibresTiersView : EntityViewBase<global::Lanlavik.GC.GestionCom.Tiers.ListeValeursZonesLibresTiers>
    {
		#region Public properties
		/// <summary>
		/// Gets the list of <see cref="ValeurZoneLibreTiers"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<ValeurZoneLibreTiersView> ValeursZonesLibres
		{
			get
			{
				return this.GetValue(ValeursZonesLibresProperty);
			}
		}
		
		/// <summary>
		/// Gets or Sets IdFictifOutils
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils
		{
			get
			{
				return this.GetValue(IdFictifOutilsProperty);
			}
			set
			{
				this.SetValue(IdFictifOutilsProperty, value);
			}
		}
		
		#endregion
		#region Dependency registrations
		/// <summary>
		/// <see cref="ListeValeursZonesLibresTiersViewInstance"/> identifies the ListeValeursZonesLibresTiersViewInstance dependency property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView> ListeValeursZonesLibresTiersViewInstance = new EntityInstanceProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView>();
		
		/// <summary>
		/// <see cref="ValeursZonesLibresProperty"/> identifies the ValeursZonesLibres dependency property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView, Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, ValeurZoneLibreTiersView> ValeursZonesLibresProperty = new EntityListProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView, Lanlavik.GC.GestionCom.Tiers.ValeurZoneLibreTiers, ValeurZoneLibreTiersView>("ValeursZonesLibres");
		
		/// <summary>
		/// <see cref="IdFictifOutilsProperty"/> identifies the IdFictifOutils dependency property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<ListeValeursZonesLibresTiers, ListeValeursZonesLibresTiersView, System.Guid>("IdFictifOutils");
		#endregion
    }
}
