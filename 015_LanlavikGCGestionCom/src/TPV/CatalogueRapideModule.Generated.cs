/*
 * Declares the module's bound lists (catalogue filters, shown filter values, products, product
 * rows for virtualization) and its company id, and wires static handlers to their events. When the
 * view instance is built, its default values fill the filter list from the service for the
 * module's site. On initialization the first filter becomes current, and the site's cash-register
 * settings choose image visibility, list width, column count, grouping by category and default
 * sort. Toggling the weighed-products filter reloads the product list from the current filter. All
 * of this reads _siteId, which the constructor takes from the module options.
 */
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
	partial class CatalogueRapideModule
	{
		/// <summary>
		/// Instance property for the module's entity; the static constructor hooks its
		/// SetDefaultValues and Initialized events.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<CatalogueRapideUI, CatalogueRapideModule> CatalogueRapideUIViewInstance =
		new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<CatalogueRapideUI, CatalogueRapideModule>();
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, FiltreCatalogueUI, Lanlavik.GC.GestionCom.TPV.Catalogue.FiltreCatalogueUIView> ListeFiltreCatalogueUIProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, FiltreCatalogueUI, Lanlavik.GC.GestionCom.TPV.Catalogue.FiltreCatalogueUIView>("ListeFiltreCatalogueUI");
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, ValeurFiltreCatalogue, ValeurFiltreCatalogueView> ListeValeursFiltreCatalogueAffichesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, ValeurFiltreCatalogue, ValeurFiltreCatalogueView>("ListeValeursFiltreCatalogueAffiches");
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, Lanlavik.GC.GestionCom.Produits.ProduitBaseUI, Lanlavik.GC.GestionCom.Produits.ProduitBaseUIView> ListeProduitsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, Lanlavik.GC.GestionCom.Produits.ProduitBaseUI, Lanlavik.GC.GestionCom.Produits.ProduitBaseUIView>("ListeProduits");
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, LigneProduitBaseUI, Lanlavik.GC.GestionCom.TPV.Catalogue.LigneProduitBaseUIView> LignesProduitsAffichesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<CatalogueRapideUI, CatalogueRapideModule, LigneProduitBaseUI, Lanlavik.GC.GestionCom.TPV.Catalogue.LigneProduitBaseUIView>("LignesProduitsAffiches");
		/// <summary>
		/// Company id read by product loading for the stock lookup and depot resolution;
		/// InitialiserCatalogueRapide sets it from the caller's parameter.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CatalogueRapideUI, CatalogueRapideModule, System.Guid> SocieteIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CatalogueRapideUI, CatalogueRapideModule, System.Guid>("SocieteId");

		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.TPV.Catalogue.FiltreCatalogueUIView> ListeFiltreCatalogueUI { get { return this.GetValue(ListeFiltreCatalogueUIProperty); } }
		public Lanlavik.Windows.Data.ListView<ValeurFiltreCatalogueView> ListeValeursFiltreCatalogueAffiches { get { return this.GetValue(ListeValeursFiltreCatalogueAffichesProperty); } }
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.Produits.ProduitBaseUIView> ListeProduits { get { return this.GetValue(ListeProduitsProperty); } }
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.TPV.Catalogue.LigneProduitBaseUIView> LignesProduitsAffiches { get { return this.GetValue(LignesProduitsAffichesProperty); } }
		public System.Guid SocieteId { get { return this.GetValue(SocieteIdProperty); } set { this.SetValue(SocieteIdProperty, value); } }

		/// <summary>
		/// Runs once per type, so the handlers are static and act on the view passed in the event
		/// arguments rather than on a captured instance.
		/// </summary>
		static CatalogueRapideModule()
		{
			CatalogueRapideUIViewInstance.SetDefaultValues += CatalogueRapideUIViewInstance_SetDefaultValues;
			CatalogueRapideUIViewInstance.Initialized += CatalogueRapideUIViewInstance_Initialized;
			EstFiltrageProduitEnPeseeProperty.Changed += EstFiltrageProduitEnPeseeProperty_Changed;
		}

		private static void CatalogueRapideUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<CatalogueRapideUI, CatalogueRapideModule> e)
		{
			// Filters are requested for the site id given to the constructor, so the list reflects
			// that site's catalogue setup.
			var brListeFiltres = e.EntityView.FiltreCatalogueListeUIService.DonnerListeParSiteId(e.EntityView._siteId);
			// If the result fails the business check or holds no filters, nothing is added and the
			// filter list stays empty.
			if (e.EntityView.CheckBusinessResult(brListeFiltres)
					&& !brListeFiltres.Value.IsNullOrEmpty())
			{
				// Each stored filter is turned into its UI form by CatalogueUIRules before being
				// appended to the new entity.
				e.NewEntity.ListeFiltreCatalogueUI.AddRange(Catalogue.CatalogueUIRules.TransformerListeFiltreCatalogueEnListeFiltreCatalogueUI(brListeFiltres.Value));

			}
		}

		private static void CatalogueRapideUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<CatalogueRapideUI, CatalogueRapideModule> e)
		{
			// Makes the first filter current; it is the root from which the breadcrumb moves down
			// and up.
			e.EntityView.ListeFiltreCatalogueUI.MoveCurrentToPosition(0);

			// Stays null when the settings call fails its business check, leaving the display
			// fields at their default values.
			ParamGenCaisse param = null;
			var brParamGenCaisse = e.EntityView.InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(e.EntityView._siteId);
			if (e.EntityView.CheckBusinessResult(brParamGenCaisse))
			{
				param = brParamGenCaisse.Value;
			}

			if (param != null)
			{
				e.EntityView.ImageProduitVisibility = param.CatalogueAfficherImage ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

				// With images shown the list is 1024 wide and split into 3 columns; without, 990
				// wide and 4 columns.
				e.EntityView.LargeurListeProduit = (param.CatalogueAfficherImage) ? 1024 : 990;
				e.EntityView.NombreColonnesPourVirtualisation = (param.CatalogueAfficherImage) ? 3 : 4;
				e.EntityView.EstRegrouperParCategorie = param.CatalogueRegrouperResultatParCategorie;
				e.EntityView.TriParDefaut = param.CatalogueTriParDefaut;
			}
		}

		private static void EstFiltrageProduitEnPeseeProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CatalogueRapideUI, CatalogueRapideModule, bool> e)
		{
			// Passing null skips the ticket-driven repositioning, so products reload for whichever
			// filter is already current.
			e.EntityView.ChargerListeProduits(null);
		}
	}
}
