namespace Lanlavik.GC.GestionCom.TPV
{
	using System.Collections;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.Rights;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.GuidedNavigation;
	
	/// <summary>
	/// Navigation dans la fiche des paramètres généraux de caisse.
	/// </summary>
	public class ParamGenCaisseNavigationModule : NavigationListeModule<ParamGenCaisseListe, EntityViewBase<ParamGenCaisseListe>>
	{
		/// <summary>
		/// Charge la liste des paramètres de caisse.
		/// </summary>
		/// <returns>La liste des paramètres de caisse</returns>
		protected override IList<ParamGenCaisseListe> LoadItems()
		{
			// Any business errors in the loaded collection are checked before its value is used.
			var collection = ServiceProviderHelper<IParamGenCaisseService>.Instance.ChargerListeParamGenCaisseListe();

			base.CheckBusinessResult(collection);

			return collection.Value;
		}

		/// <summary>
		/// Ajoute l'id à la sélection courante.
		/// </summary>
		/// <param name="entite">Entite correspondant aux paramètres de caisse (id + site).</param>
		/// <param name="view">View courant</param>
		protected override void MiseAJourViewSuivantUneEntite(ParamGenCaisseListe entite, EntityViewBase<ParamGenCaisseListe> view)
		{
			// Only the id and site are copied to the view's entity; together they identify one
			// till's parameters.
			view.Entity.Id = entite.Id;
			view.Entity.SiteId = entite.SiteId;
		}
	}
}
