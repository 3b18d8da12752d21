namespace Lanlavik.GC.GestionCom.TPV
{
	/// <summary>
	/// Module TPV contenant les eléments de navigation dans le catalygue (filtres + liste produits)
	/// </summary>
	public partial class CatalogueRapideModule : Lanlavik.Windows.Data.UICustomModule<CatalogueRapideUI>, Catalogue.ICatalogueModule
	{

		/// <summary>
		/// Permet de passer l'instance de site en paramètre
		/// </summary>
		/// <exception cref="InvalidOperationException">Toujours (permet simplement à VS d'avoir un constructeur sans parmètres pour pouvoir accéder au designeur...)</exception>	
		public CatalogueRapideModule()
		{
			// Always throws; only the designer needs a parameterless constructor, so real callers
			// must use the constructor taking options.
			throw new System.InvalidOperationException("Ne pas utiliser ce constructeur");
		}

		/// <summary>
		/// Construit le module du catalgue TPV
		/// </summary>
		/// <param name="options">Options à utiliser pour la construction du module (spécifiant entre autre un Id de site).</param>
		public CatalogueRapideModule(params Lanlavik.Windows.Data.UIModuleOption[] options)
			: base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
		{
			// The site id comes from the options and drives every later load: the filter list, the
			// cash register parameters and the product query.
			this._siteId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);
		}

		/// <summary>
		/// Initialisation des indicateurs d'affichage du module
		/// </summary>
		public override void OnInitialized()
		{
			// The base runs first so the view-value properties exist before the three display
			// flags below are reset to false.
			base.OnInitialized();
			this.DoitAffinerChargementProduit = false;
			this.EstChargementPartiel = false;
			this.EstFicheProduitOuverte = false;
		}

	}

}
