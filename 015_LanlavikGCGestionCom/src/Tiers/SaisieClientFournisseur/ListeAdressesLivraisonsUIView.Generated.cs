namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur;
	
    
    // =====================================================================
    /// <summary>
    /// <see cref="ListeAdressesLivraisonsUIView"/> class.
    /// </summary>
    public class ListeAdressesLivraisonsUIView : EntityViewBase<global::Lanlavik.GC.GestionCom.Tiers.ListeAdressesLivraisonsUI>
    {
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ListeAdressesLivraisonsUIView"/> class.
		/// </summary>
		public ListeAdressesLivraisonsUIView()
		{
			ListeAdressesLivraisonsUIViewInstance.SetDefaultValues += ListeAdressesLivraisonsUIViewInstance_SetDefaultValues;
			AdresseLivraisonView.AdresseParDefautProperty.Changed += AdresseParDefautProperty_Changed;
		}
		
		#endregion
		#region Private methods
		/// <summary>
		/// Clears the default flag of the other delivery addresses when one becomes the default.
		/// </summary>
		private void AdresseParDefautProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView, System.Nullable<bool>> e)
		{
			if (e.CurrentValue.GetValueOrDefault())
			{
				foreach (AdresseLivraisonView adresse in AdressesLivraisons)
				{
					if (!object.ReferenceEquals(adresse, AdressesLivraisons.CurrentItem))
					{
						bool editionDemarree = false;
						if (!adresse.IsEditing)
						{
							adresse.BeginEdit();
							editionDemarree = true;
						}
						adresse.AdresseParDefaut = false;
						if (editionDemarree)
						{
							adresse.EndEdit();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Initializes the new entity when its delivery address list is empty.
		/// </summary>
		private void ListeAdressesLivraisonsUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView> e)
		{
			if (e.NewEntity.AdressesLivraisons != null && e.NewEntity.AdressesLivraisons.Count == 0)
			{
				ListeAdressesLivraisonsUIRules.Initialiser(e.NewEntity);
			}
		}
		
		#endregion
		#region Public properties
		/// <summary>
		/// Gets the list of <see cref="AdresseLivraison"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<AdresseLivraisonView> AdressesLivraisons
		{
			get
			{
				return this.GetValue(AdressesLivraisonsProperty);
			}
		}
		
		#endregion
		#region Dependency registrations
		/// <summary>
		/// <see cref="ListeAdressesLivraisonsUIViewInstance"/> identifies the ListeAdressesLivraisonsUIViewInstance dependency property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView> ListeAdressesLivraisonsUIViewInstance = new EntityInstanceProperty<ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView>();
		
		/// <summary>
		/// <see cref="AdressesLivraisonsProperty"/> identifies the AdressesLivraisons dependency property.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView, Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView> AdressesLivraisonsProperty = new EntityListProperty<ListeAdressesLivraisonsUI, ListeAdressesLivraisonsUIView, Lanlavik.GC.GestionCom.Tiers.AdresseLivraison, AdresseLivraisonView>("AdressesLivraisons");
		#endregion
    }
}
