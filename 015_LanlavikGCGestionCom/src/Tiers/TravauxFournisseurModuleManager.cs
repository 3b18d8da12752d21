namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;

	using Lanlavik.Data;

	using Lanlavik.Windows.Data;

	/// <summary>
	/// Gestion des composants d'IW pour le module UI des Travaux au fournisseurs.
	/// </summary>
    public class TravauxFournisseurModuleManager : UIModuleManager
    {
		/// <summary>
		/// Permet de récupérer les types d'adaptateur utilisés dans le module UI des Travaux au fournisseurs.
		/// </summary>
		/// <param name="e">Evenement.</param>
		protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
		{
			// The null check comes before the base call so a missing argument is rejected before
			// any adapter type is registered.
			Lanlavik.Requires.NotNull(e, "e");
			// The base types are added first; the supplier list views below are appended after
			// them in this order.
			base.NeedAdapterTypes(e);
			e.AdapterTypes.Add(typeof(Lookup.FournisseurListeView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeCoordonneesView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeCoordonneesBancairesView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeCoordonneesLivraisonView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeDocumentsView));
			e.AdapterTypes.Add(typeof(Lookup.InformationsAccisesView));
			e.AdapterTypes.Add(typeof(Lookup.InformationsComptablesView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeEntrepriseView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeFacturationView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeGRCView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeTransportView));
			e.AdapterTypes.Add(typeof(Lookup.RegroupementsTransfertsDocumentsView));
			e.AdapterTypes.Add(typeof(Lookup.ClientFournisseurListeZonesLibresView));
		}
    }
}
