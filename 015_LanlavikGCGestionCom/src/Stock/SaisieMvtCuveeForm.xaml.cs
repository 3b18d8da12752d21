/*
 * Drives an entry screen for a stock movement that takes a used product and yields an obtained
 * product, each with its own product lookup and lot lookup. The constructor builds the visual tree
 * and the module, then hooks the Initialize event of all four lookups. Each handler reads the
 * module's current item when a lookup opens and copies its company, depot and product attributes
 * into the lookup's filter. Committing a new product in either product lookup clears the matching
 * location id on the current item.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;

using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.Walkthrough;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Banalisations;

using Lanlavik.GC.UIBase;
using Lanlavik.GC.UIEntities;
using Lanlavik.GC.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.DataProvider;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Contracts;

using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Divers.Lot;
using Lanlavik.GC.GestionCom.ParamStocks;
namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Logique d'interaction pour SaisieMvtCuveeForm.xaml
	/// </summary>
	public partial class SaisieMvtCuveeForm : UIFormGC
	{
		/// <summary>
		/// Assigning through the Module setter stores the module in the base class's
		/// InternalModule, which every handler below reads back through the getter.
		/// </summary>
		private void InitializeModule()
		{
			this.Module = new SaisieMvtCuveeModule();
		}

		/// <summary>
		/// Obtient ou définit le module décrivant le contenu de l'interface utilisateur.
		/// </summary>
		new public SaisieMvtCuveeModule Module
		{
			get
			{
				// The explicit cast throws InvalidCastException if InternalModule holds a module
				// of another type.
				return (SaisieMvtCuveeModule)this.InternalModule;
			}
			set
			{
				this.InternalModule = (MIBEVIOModule)value;
			}
		}

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="SaisieMvtCuveeForm" />.
		/// </summary>
		public SaisieMvtCuveeForm()
		{
			// InitializeComponent must run first so the lookup fields exist before their events
			// are indexed and subscribed below.
			this.InitializeComponent();
			this.InitializeModule();
			// LookupEvents is indexed by control, so each lookup gets its own filter handler: the
			// used-product lookup gets the generic filter, the obtained-product lookup the
			// specific one.
			ProduitListeLookupModule.LookupEvents[this.xLkProduitUtilise].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(SaisieMvtCuveeForm_InitializeUtilise);
			ProduitListeLookupModule.LookupEvents[this.xLkProduitObtenu].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ProduitListeFilter>>(SaisieMvtCuveeForm_Initialize);
			LotInteropLookupModule.LookupEvents[this.xLkLot].Initialize += new EventHandler<InitializeLookupModuleEventArgs<LotListeFilter>>(SaisieMvtCuveeForm_InitializeLotUtilise);
			LotInteropLookupModule.LookupEvents[this.xLkLotObtenu].Initialize += new EventHandler<InitializeLookupModuleEventArgs<LotListeFilter>>(SaisieMvtCuveeForm_InitializeLotObtenu);
		}

		/// <summary>
		/// Filters the obtained-product lot lookup on the product, company, depot, lot, date and
		/// product attributes of ProduitObtenu. EmplacementId is cleared, so no location is set in
		/// the filter. With no current item the filter is left untouched.
		/// </summary>
		void SaisieMvtCuveeForm_InitializeLotObtenu(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
		{
			if (this.Module.CurrentItem != null)
			{
				e.Params.ProduitId = this.Module.CurrentItem.ProduitObtenu.Id;
				e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
				e.Params.DepotId = this.Module.CurrentItem.DepotId;
				e.Params.EmplacementId = null;
				e.Params.LotId = this.Module.CurrentItem.ProduitObtenu.LotId;
				e.Params.DateCreation = this.Module.CurrentItem.Dt.Value;
				e.Params.MillesimeId = this.Module.CurrentItem.ProduitObtenu.MillesimeId;
				e.Params.CuveeId = this.Module.CurrentItem.ProduitObtenu.CuveeId;
				e.Params.CondiId = this.Module.CurrentItem.ProduitObtenu.CondiId;
				e.Params.EtatFiscalId = this.Module.CurrentItem.ProduitObtenu.EtatFiscalId;
				e.Params.DetentionDroitId = this.Module.CurrentItem.ProduitObtenu.DetentionDroitId;
				e.Params.UniteStockId = this.Module.CurrentItem.ProduitObtenu.UniteStockId;
			}
		}

		/// <summary>
		/// Mirrors the obtained-lot handler, taking the product attributes from ProduitUtilise
		/// instead.
		/// </summary>
		void SaisieMvtCuveeForm_InitializeLotUtilise(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
		{
			if (this.Module.CurrentItem != null)
			{
				e.Params.ProduitId = this.Module.CurrentItem.ProduitUtilise.Id;
				e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
				e.Params.DepotId = this.Module.CurrentItem.DepotId;
				e.Params.EmplacementId = null;
				e.Params.LotId = this.Module.CurrentItem.ProduitUtilise.LotId;
				e.Params.UniteStockId = this.Module.CurrentItem.ProduitUtilise.UniteStockId;
				e.Params.DateCreation = this.Module.CurrentItem.Dt.Value;
				e.Params.UniteStockId = this.Module.CurrentItem.ProduitUtilise.UniteStockId;
				e.Params.MillesimeId = this.Module.CurrentItem.ProduitUtilise.MillesimeId;
				e.Params.CuveeId = this.Module.CurrentItem.ProduitUtilise.CuveeId;
				e.Params.CondiId = this.Module.CurrentItem.ProduitUtilise.CondiId;
				e.Params.EtatFiscalId = this.Module.CurrentItem.ProduitUtilise.EtatFiscalId;
				e.Params.DetentionDroitId = this.Module.CurrentItem.ProduitUtilise.DetentionDroitId;
			}
		}

		/// <summary>
		/// Defaults are applied first so that, with no current item, the lookup still opens with
		/// the default filter. Otherwise it lists cuvée-type wine-family products of the item's
		/// depot and company with generic packaging, and clears packaging and vintage so neither
		/// restricts the list.
		/// </summary>
		private void SaisieMvtCuveeForm_InitializeUtilise(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
			if (this.Module.CurrentItem != null)
			{
				e.Params.DepotId = this.Module.CurrentItem.DepotId;
				e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
				e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Cuvee;
				e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.FamilleVin;
				e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.FiltreGenerique;
				e.Params.ConditionnementId = null;
				e.Params.MillesimeId = null;
			}
		}

		/// <summary>
		/// Same start as the used-product filter, but with specific packaging, the used product's
		/// wine/alcohol id as both the exact and the compatible id, and the used product's vintage.
		/// </summary>
		void SaisieMvtCuveeForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
		{
			ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
			if (this.Module.CurrentItem != null)
			{
				e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Cuvee;
				e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.FamilleVin;
				e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.FiltreSpecifique;
				e.Params.DepotId = this.Module.CurrentItem.DepotId;
				e.Params.SocieteId = this.Module.CurrentItem.SocieteId;
				if (this.Module.CurrentItem.VinAlcUtiliseView != null)
				{
					e.Params.VinAlcId = this.Module.CurrentItem.VinAlcUtiliseView.Id;
					e.Params.VinAlcIdCompatible = this.Module.CurrentItem.VinAlcUtiliseView.Id;
				}
				if (this.Module.CurrentItem.ProduitUtilise != null)
				{
					//filtre par rapport au produit utilisé
					e.Params.MillesimeId = this.Module.CurrentItem.ProduitUtilise.MillesimeId;
					// For a bulk wine/alcohol used product, the stock parameters are loaded. The
					// list switches from Cuvee to Divers only when all of these hold: the
					// packaging code equals the bulk code ignoring case, the business result
					// passes, its value is not null and AutoStockVinCondiCuvee is false. Example:
					// code "vrac", valid result, flag false gives Divers; the same with the flag
					// true keeps Cuvee.
					if (this.Module.CurrentItem.ProduitUtilise.EstVracVinAlc)
					{
						var vR = this.Module.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).ParamStockUIService.DonnerElement();
						if (this.Module.CurrentItem.ProduitUtilise.CondiUtilise != null
							&& string.Equals(this.Module.CurrentItem.ProduitUtilise.CondiUtilise.Code, ProduitCst.CodeCondiCst.Vrac, StringComparison.OrdinalIgnoreCase)
							&& this.Module.CheckBusinessResult(vR)
							&& vR.Value != null
							&& !vR.Value.AutoStockVinCondiCuvee)
							e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Divers;
					}
					else
					{
						// A used product that is not bulk wine/alcohol restricts the obtained list
						// to its own packaging.
						e.Params.ConditionnementId = this.Module.CurrentItem.ProduitUtilise.CondiId;
					}
				}
			}
		}

		private void xLkProduitUtilise_Commited(object sender, System.EventArgs e)
		{
			// Clearing the location to Guid.Empty keeps a location chosen for the previous used
			// product from staying on the item.
			this.Module.CurrentItem.EmplacementUtiliseId = Guid.Empty;
		}

		private void xLkProduitObtenu_Commited(object sender, System.EventArgs e)
		{
			// Same reset for the obtained side.
			this.Module.CurrentItem.EmplacementObtenuId = Guid.Empty;
		}

		/// <summary>
		/// Indique si l'interface prend automatiquement en charge le défilement de
		/// son contenu, lorsque sa taille dépasse la taille disponible pour l'affichage
		/// </summary>
		/// <returns>
		/// <see langword="true" /> si l'interface du module prend en charge
		/// en charge le défilement par défaut, sinon <see langword="false" />.
		/// </returns>
		public override bool IsScrollableDefault
		{
			// Returning false means the form does not use the base form's default scrolling of its
			// content.
			get
			{
				return false;
			}
		}
	}
}
