using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.FlagStock.Interop;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom
{
	/// <summary>
	/// Fournisseur des données de référence de la gestion commerciale
	/// </summary>
	public class GestionComDataProvider : DataProviderGCBase<GestionComDataProvider, GestionComRequetesCache, GestionComDonneesRef>
	{
		public TypeTelephoneUIService TypeTelephoneUIService
		{
			get 
			{
				// Each access goes through InstanceFor with the service's default description, so
				// the instance's lifetime follows that description's scope.
				return InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription);
			}
		}

		/// <summary>
		/// Charge les données de référence
		/// </summary>
		/// <param name="businessResult">BusinessResult permettant de récupérer les infos de Success/Important/Erreur</param>
		/// <returns>Données de référence chargées</returns>
		protected override GestionComDonneesRef InternalChargerRequetesCacheListe(List<string> listeIdService, out BusinessResult businessResult)
		{
			// This assignment only satisfies the out parameter, because the service call below
			// overwrites businessResult.
			businessResult = new BusinessResult();

			return ServiceProviderHelper<IGestionComDataProviderService>.Instance.ChargerDonneesReference(listeIdService, out businessResult);
		}

		/// <summary>
		/// Méthode permettant de charger le cache
		/// </summary>
		/// <param name="requetesCache">Objet contenant les données de référence</param>
		/// <param name="br">Map répertoriant les messages de succès/info/erreur inhérents au cache</param>
		protected override void ChargerRequetesCache(GestionComRequetesCache requetesCache, out BusinessResult br)
		{
			// Nothing is loaded into the cache here; this only returns an empty result, which the
			// caller sees as success.
			br = new BusinessResult();
		}

		/// <summary>
		/// Méthode permettant de déterminer si des données sont manquantes
		/// </summary>
		/// <param name="requetesCache">Objet contenant les données de référence</param>
		/// <returns>True : si les données sont chargées;sinon Faux</returns>
		protected override bool RechercherDonneesManquantes(GestionComRequetesCache requetesCache)
		{
			//Tout est chargé ici on retourne true
			return true;
		}

		public ActionCommercialeListeUIService ActionCommercialeListeUIService
		{
			get 
			{
				// Resolved like TypeTelephoneUIService, through InstanceFor with its default
				// description.
				return InstanceFor<ActionCommercialeListeUIService>(ActionCommercialeListeUIService.DefaultDescription);
			}
		}
	}
}
