/*
 * Shows movement titles in a navigation list, optionally limited to the ids in
 * ListeTitreMouvementId. LoadItems fetches every title from the service and filters it. The
 * selected item is copied into the detail view, with the stored type code replaced by its display
 * text. The default sort is newest date first, then type.
 */
namespace Lanlavik.GC.GestionCom.Interop {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Liste des titres de mouvements master detail
    /// </summary>
    public class TitreMouvementNavigationModule : NavigationListeModule<TitreMouvementListe, EntityViewBase<TitreMouvementListe>> {
	#region Attributs

	/// <summary>
	/// Liste des titres de mouvements à afficher
	/// </summary>
	public List<Guid> ListeTitreMouvementId {
	    get;
	    set;
	}

	#endregion

	/// <summary>
	/// Charger les items du module de navigation.
	/// </summary>
	/// <returns>Retourne la collection d'items chargés.</returns>
	protected override IList<TitreMouvementListe> LoadItems() {
	    BusinessResult<List<TitreMouvementListe>> result =
		    ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerListeTitreMouvementListe();

	    // Any failure or violation gives an empty list rather than null, so the module still
	    // loads.
	    result.ShowViolations(false);
	    if (result.IsSuccess && !result.HasViolations()) {
		return FiltrerListe(result.Value);
	    } else {
		return new List<TitreMouvementListe>();
	    }
	}

	private List<TitreMouvementListe> FiltrerListe(List<TitreMouvementListe> listeTitreMouvement) {
	    // A null or empty id list disables filtering and returns the service's list itself.
	    if (this.ListeTitreMouvementId != null && this.ListeTitreMouvementId.Count > 0) {
		List<TitreMouvementListe> listeFiltree = new List<TitreMouvementListe>();

		foreach (TitreMouvementListe item in listeTitreMouvement) {
		    // The service order is kept. For example, with ids {A, C} and items A, B, C, the
		    // result is A, C. Each item is checked against every id.
		    if (this.ListeTitreMouvementId.Exists(l => GuidHelper.IsEqual(l, item.Id))) {
			listeFiltree.Add(item);
		    }
		}

		return listeFiltree;
	    }

	    return listeTitreMouvement;
	}

	/// <summary>
	/// Action sur le changement d'item.
	/// </summary>
	/// <param name="entite">Entité sélectionnée.</param>
	/// <param name="view">Vue.</param>
	protected override void MiseAJourViewSuivantUneEntite(TitreMouvementListe entite, EntityViewBase<TitreMouvementListe> view) {
	    if (view != null && entite != null) {
		view.Entity.Id = entite.Id;
		view.Entity.Date = entite.Date;
		// A code matching neither Entrée nor Sortie leaves the view's TypeTitreMvt at its previous
		// value.
		if (string.Equals(entite.TypeTitreMvt, ParametreCst.TypeTitreMvtEnum.Entrée.GetDataValue(), StringComparison.OrdinalIgnoreCase)) {
		    view.Entity.TypeTitreMvt = ParametreCst.TypeTitreMvtEnum.Entrée.GetResourceString();
		}

		if (string.Equals(entite.TypeTitreMvt, ParametreCst.TypeTitreMvtEnum.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase)) {
		    view.Entity.TypeTitreMvt = ParametreCst.TypeTitreMvtEnum.Sortie.GetResourceString();
		}

		view.Entity.NrDocument = entite.NrDocument;
	    }
	}

	/// <summary>
	/// Définit le tri par défaut.
	/// </summary>
	protected override void DefinirTrieParDefautSurChargement() {
	    base.DefinirTrieParDefautSurChargement();
	    // These are added after the base call, so they follow any descriptions it sets. Date
	    // descending is the main key, and TypeTitreMvt ascending breaks ties.
	    CurrentItems.SortDescriptions.Add(new SortDescription {
		Direction = ListSortDirection.Descending,
		PropertyName = "Date"
	    });

	    CurrentItems.SortDescriptions.Add(new SortDescription {
		Direction = ListSortDirection.Ascending,
		PropertyName = "TypeTitreMvt"
	    });
	}
    }
}
