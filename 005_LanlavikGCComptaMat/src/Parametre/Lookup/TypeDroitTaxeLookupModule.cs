using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
	/// <summary>
	/// Classe déclarant un <see cref="Lanlavik.Windows.Lookups.ListLookupModule{TModule, TEntity, TKey}"/> du type de droit et taxe.
	/// </summary>
	public class TypeDroitTaxeLookupModule : UICustomLookupModule<TypeDroitTaxeLookupModule, DroitsTaxesDouaneType, string>
	{
		/// <summary>
		/// Liste en cache des types de droit et taxe.
		/// </summary>
		private static IList<DroitsTaxesDouaneType> listeTypeDroitTaxeOuverture;

		/// <summary>
		/// Charge une liste du type de droit et taxe.
		/// </summary>
		/// <returns>Liste du type de droit et taxe.</returns>
		protected override IEnumerable<DroitsTaxesDouaneType> LoadEntities()
		{
			// The list is static, so it is loaded once per process and shared by every instance of
			// this lookup; later changes on the server are not seen until restart.
			if (listeTypeDroitTaxeOuverture == null)
			{
				BusinessResult resultat;
				// On violations the list may still be stored, and the errors are only shown, not
				// thrown.
				listeTypeDroitTaxeOuverture = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeTypeDroitTaxe(out resultat);
				if (resultat.HasViolations())
				{
					// Errors are displayed to the user and loading carries on with whatever the
					// service returned.
					AffichageErreurs.Afficher(resultat);
				}
			}

            return listeTypeDroitTaxeOuverture;
		}

		/// <summary>
		/// Rend le type de droit et taxe correspondant à la clé
		/// </summary>
		/// <param name="key">l'id de la reference</param>
		/// <returns>Type de droit et taxe</returns>
		protected override DroitsTaxesDouaneType KeyToEntity(string key)
		{
			// Ensures the static cache is filled before searching it, since this can be called
			// before any list was shown.
			this.LoadEntities();
            // Returns null when no type has this id; the match is exact and case-sensitive.
            return listeTypeDroitTaxeOuverture.ToList().Find(l=>l.Id==key);
		}

		/// <summary>
		/// Rend le texte associé à la vue
		/// </summary>
		/// <param name="view">Vue du modèle</param>
		/// <returns>Texte affichable</returns>
		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<DroitsTaxesDouaneType> view)
		{
            return view.Entity.Libelle;
		}
	}
}
