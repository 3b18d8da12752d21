namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	/// <summary>
	/// UIService pour les représentants
	/// </summary>
	public class RepresentantUIService : TiersGCUIService<RepresentantUIService, Guid, Representant, RepresentantLookupFilter>
	{
		#region Méthodes redéfinies

		/// <summary>
		/// Renvoit la liste des représentant (Inutilisables et non visibles)
		/// </summary>
		/// <param name="br"><see cref="BusinessResult"/></param>
		/// <returns>Liste des représentants.</returns>
		protected override IEnumerable<Representant> ChargerListe(out BusinessResult br)
		{
			// Loads unusable and hidden representatives too, so the cache holds all of them and
			// filtering happens later.
			br = new BusinessResult();
			var resultat = ServiceProviderHelper<IRepresentantService>.Instance.ChargerRepresentantsAvecFiltre(new TiersFiltre() { PrendreInutilisables = true, PrendreNonVisibles = true });
			br.Merge(resultat);
			
			return resultat.Value;
		}

		/// <summary>
		/// Renvoit la liste des représentant filtrée par la valeur passé en paramètres 
		/// </summary>
		/// <param name="filtre">Le <see cref="RepresentantLookupFilter"/></param>
		/// <param name="br"><see cref="BusinessResult"/></param>
		/// <returns>Liste des représentants filtrée.</returns>
		public override IEnumerable<Representant> DonnerListeFiltree(RepresentantLookupFilter filtre, out BusinessResult br)
		{
			// With neither flag set, only the visible list is used and the type filter below does
			// not run.
			IEnumerable<Representant> listeResultat;

			//Si il n'y a pas de filtre utilisable ou de filtre non visible
			if (!filtre.AfficherTiersInutilisables && !filtre.AfficherTiersNonVisibles)
			{
				//On prend la liste visible
				listeResultat = base.DonnerListeVisible(out br);
			}
			else
			{
				//Sinon on prend la liste en totalité
				listeResultat = base.DonnerListe(out br);
			}

			//S'il n'y a pas d'erreurs
			if (br.IsSuccess)
			{
				//S'il y a bien que le filtre Utilisable qui est activé, ou que le filtre Visible qui est activé
				if (filtre.AfficherTiersInutilisables ^ filtre.AfficherTiersNonVisibles)
				{
					/*On affiche seulement les représentant(s) :
					 * - Inutilisable s'il y a que le filtre Utilisable qui est activé.
					 * - Non Visible s'il y a que le filtre Visible qui est activé.*/
					listeResultat = listeResultat.Where(representant => (filtre.AfficherTiersInutilisables && representant.Inutilisable) || (filtre.AfficherTiersNonVisibles && !representant.Visibilite)
                        || (representant.Visibilite && !representant.Inutilisable));
				}

				//S'il y a une chaîne de caractère pour la recherche
				if (!EnumerableHelper.IsNullOrEmpty(filtre.Code))
				{
					// Case-insensitive substring match on code, using the current UI culture.
					listeResultat = listeResultat.Where(representant => representant.Code.ToUpper(System.Globalization.CultureInfo.CurrentUICulture).Contains(filtre.Code.ToUpper(System.Globalization.CultureInfo.CurrentUICulture)));
				}

				//S'il y a une chaîne de caractère pour la recherche
				if (!EnumerableHelper.IsNullOrEmpty(filtre.Nom))
				{
					// Matches the name against usage name, company name or denomination; null
					// fields are skipped, but the person and company objects must be non-null.
					listeResultat = listeResultat.Where(representant => (representant.PersonnePhysique.Description.NomUsage != null && representant.PersonnePhysique.Description.NomUsage.ToUpper(System.Globalization.CultureInfo.CurrentUICulture).Contains(filtre.Nom.ToUpper(System.Globalization.CultureInfo.CurrentUICulture))) || (representant.Entreprise.Description.Nom != null && representant.Entreprise.Description.Nom.ToUpper(System.Globalization.CultureInfo.CurrentUICulture).Contains(filtre.Nom.ToUpper(System.Globalization.CultureInfo.CurrentUICulture))) || (representant.Entreprise.Description.Denomination != null && representant.Entreprise.Description.Denomination.ToUpper(System.Globalization.CultureInfo.CurrentUICulture).Contains(filtre.Nom.ToUpper(System.Globalization.CultureInfo.CurrentUICulture))));
				}
			}

			return listeResultat;
		}

		#endregion
	}
}
