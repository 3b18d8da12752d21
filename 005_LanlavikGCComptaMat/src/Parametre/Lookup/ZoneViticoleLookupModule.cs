using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
	/// <summary>
	/// Classe déclarant un <see cref="Lanlavik.Windows.Lookups.ListLookupModule{TModule, TEntity, TKey}"/> de zone viticole.
	/// </summary>
	public class ZoneViticoleLookupModule : UICustomLookupModule<ZoneViticoleLookupModule, ZoneViticole, string>
	{
        /// <summary>
		/// Retourne une liste de zone viticole
		/// </summary>
		/// <returns>Liste de zone viticole</returns>
		protected override IEnumerable<ZoneViticole> LoadEntities()
		{
            BusinessResult resultat;
            // No caching: each opening of the list queries the service again.
            var lstZoneViticole = ComptaMatDataProvider.ZoneViticoleUIService.DonnerListe(out resultat);
            // Violations are raised rather than silently giving an empty zone list.
            this.ThrowBusinessResult(resultat);
		    return lstZoneViticole;
		}

		/// <summary>
		/// Retourne le zone viticole
		/// </summary>
		/// <param name="key">Identifiant du zone viticole</param>
		/// <returns>Zone viticole</returns>
		protected override ZoneViticole KeyToEntity(string key)
		{
            BusinessResult result;
            // Single zones are resolved by the service, so this works without a prior list load.
            var zoneViticole = ComptaMatDataProvider.ZoneViticoleUIService.DonnerElement(key, out result);
		    this.ThrowBusinessResult(result);
		    return zoneViticole;
		}

        /// <summary>
        /// Fournisseur de données ComptaMat.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatDataProvider
        {
            get
            {
                return this.InstanceFor<ParametreComptaMatDataProvider>();
            }
        }

	    /// <summary>
	    /// Retourne le texte associé à la vue
	    /// </summary>
	    /// <param name="view">Vue du modèle</param>
	    /// <returns>Texte affichable</returns>
	    protected override string ViewToText(EntityViewBase<ZoneViticole> view)
	    {
	        // The zone label is the displayed text for the selected key.
	        return view.Entity.Libelle;
	    }
	}
}
