using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
	/// <summary>
    /// Représente un service de cache pour le référentiel <see cref="Devise"/>
    /// </summary>	
    public class DeviseUIService : UIServiceListeCacheBase<DeviseUIService, string, Devise>
    {
		 /// <summary>
		 /// The currency cache has session scope and is keyed by string.
		 /// </summary>
		 private static CacheDescription<string, Devise> DeviseCacheDescription = new CacheDescription<string, Devise>(ObjectScope.Session);

        /// <summary>
        /// Renvoi la description du cache
		/// </summary>
		protected override CacheDescription<string, Devise> GetCacheDescription()
        {
			return DeviseCacheDescription;
        }

        /// <summary>
        /// Charger la liste des devises
        /// </summary>
        /// <param name="br">Résultat de la requête en sortie de méthode</param>
        /// <returns>Liste des devises actives</returns>
        protected override IEnumerable<Devise> ChargerListe(out BusinessResult br)
        {
            br = new BusinessResult();
            // The out result from the proxy replaces the one created on the line above.
            return DeviseInteropServiceProxy.Instance.ChargerListeDevise(out br);
        }

        /// <summary>
        /// Méthode de récupération d'une devise en cache
        /// </summary>
        /// <param name="businessResult">Résultat business de l'appel</param>
        /// <returns>La devise courante</returns>
        public Devise DonnerDeviseCourante(out BusinessResult businessResult)
        {
            // Returns the first currency marked as preferred, or null when none is. The out result
            // holds the load outcome.
            return DonnerListe(out businessResult).ToList().Find(devise => devise.MonnaiePreferentielle);
        }

        /// <summary>
        /// Accesseur sur la devise courante.
        /// </summary>
        /// <returns>Contient la devise courrante</returns>
        public BusinessResult<Devise> DonnerDeviseCourante()
        {
            var result = new BusinessResult<Devise>();
            var listDevise = DonnerDeviseCourante(out var br);
            result.Merge(br);
            // A null currency leaves Value null while the result can still report success.
            if (result.IsSuccess && listDevise != null)
            {
                result.Value = listDevise;
            }
            return result;
        }
    }
}
