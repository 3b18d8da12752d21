/*
 * Loads suppliers by Guid or by code and keeps them in a cache described at Entreprise scope. Each
 * load fetches the entry form (FournisseurSaisie) from the supplier service and turns it into a
 * Fournisseur through TiersTransformation, passing this instance as the
 * ITiersTransformationFournisseurDonnees it needs. ChargerElement is the base class's by-id hook.
 * ChargerElementParCode checks the cache first and adds only usable suppliers it fetched.
 * DonnerLibelleTitre reads a title label from the tiers parameters provider.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Linq;
	using Lanlavik.CFGIP.General.Parametres.Tiers;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class FournisseurUIService : UIServiceCacheBase<FournisseurUIService, Guid, Fournisseur>, ITiersTransformationFournisseurDonnees
	{
		private static CacheDescription<Guid, Fournisseur> FournisseurCacheDescription = new CacheDescription<Guid, Fournisseur>(ObjectScope.Entreprise);

		protected override CacheDescription<Guid, Fournisseur> GetCacheDescription()
		{
			return FournisseurCacheDescription;
		}

		private static InfosAChargerFournisseurEnum InfosAChargerFournisseur
		{
			// Both loads request only the main and general purchasing data, so suppliers built
			// here carry just those parts.
			get { return InfosAChargerFournisseurEnum.Principal | InfosAChargerFournisseurEnum.AchatGeneral; }
		}

		private BusinessResult<Fournisseur> TransformerFournisseur(FournisseurSaisie fournisseurSaisie)
		{
			return TiersTransformation.FournisseurSaisieVersFournisseur(fournisseurSaisie, this);
		}

		protected override Fournisseur ChargerElement(Guid key, out BusinessResult br)
		{
			Fournisseur fournisseur = null;
			br = new BusinessResult();
			// A null or empty Guid skips the service call and returns null with a new, empty
			// BusinessResult.
			if (!GuidHelper.IsNullOrEmpty(key))
			{
				var resultat = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParId(key, FournisseurUIService.InfosAChargerFournisseur);
				br.Merge(resultat);
				// Item1 of the returned tuple holds the entry form. When it is missing, the caller
				// gets only the merged service messages and a null supplier.
				if (resultat.Value != null && resultat.Value.Item1 != null)
				{
					BusinessResult<Fournisseur> resultFournisseur = TransformerFournisseur(resultat.Value.Item1);
					br.Merge(resultFournisseur);
					fournisseur = resultFournisseur.Value;
				}
			}

			return fournisseur;
		}

		public Fournisseur ChargerElementParCode(string key, out BusinessResult businessResult, bool chargerInutilisable = false)
		{
			Fournisseur fournisseur = null;
			businessResult = new BusinessResult();

			// The cache lookup is an ordinal, case-sensitive match on Code. A miss falls through
			// to the service.
			if (this.Cache != null && this.Cache.Values.Any())
			{
				fournisseur = this.Cache.Values.FirstOrDefault(elt => string.Equals(elt.Code, key, StringComparison.Ordinal));
			}

			if (fournisseur == null)
			{
				var resultat = ServiceProviderHelper<IFournisseurService>.Instance.ChargerFournisseurParCode(key, FournisseurUIService.InfosAChargerFournisseur);
				businessResult.Merge(resultat);
				if (resultat.Value != null && resultat.Value.Item1 != null)
				{
					BusinessResult<Fournisseur> resultFournisseur = TransformerFournisseur(resultat.Value.Item1);
					businessResult.Merge(resultFournisseur);
					fournisseur = resultFournisseur.Value;
				}

				// Inutilisable suppliers are never added here. They are returned only when
				// chargerInutilisable is true and become null otherwise. A usable supplier from a
				// failed result is returned but not cached.
				if (businessResult.IsSuccess && fournisseur != null && !fournisseur.Inutilisable)
				{
					this.Cache.Add(fournisseur);
				}
				else if (fournisseur != null && fournisseur.Inutilisable && !chargerInutilisable)
				{
					fournisseur = null;
				}
			}

			return fournisseur;
		}

		public void AjouterElementDansLeCache(Fournisseur fournisseur)
		{
			// A supplier whose Id is already cached is ignored, so the existing entry is kept
			// rather than replaced.
			if (!this.Cache.ContainsByTechnicalKey(fournisseur.Id))
			{
				this.Cache.Add(fournisseur);
			}
		}


		public BusinessResult<string> DonnerLibelleTitre(Guid? titreId)
		{
			var result = new BusinessResult<string>();

			// A null or empty titreId returns a result with no Value and no provider call.
			if (!GuidHelper.IsNullOrEmpty(titreId))
			{
				var businessResult = base.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre() { Id = titreId.Value });
				result.Merge(businessResult);

				if (businessResult.Value != null)
				{
					result.Value = businessResult.Value.Libelle;
				}
			}

			return result;

		}
	}
}
