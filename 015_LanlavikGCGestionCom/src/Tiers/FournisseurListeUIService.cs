/*
 * Loads supplier list entries from a streaming service, by filter or by a set of Guid identifiers,
 * and passes every deserialized result through one shared cache. Each public loader merges the
 * service's business result into its own and, only on success, enumerates AlimenterCache into a
 * new list. That enumeration is what feeds the cache, because AlimenterCache is a lazy iterator.
 * ChargerElement reuses the identifier path for a single key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Tiers
{
	public partial class FournisseurListeUIService : UIServiceCacheBase<FournisseurListeUIService, Guid, FournisseurListe>
	{
		#region Cache

		/// <summary>
		/// Static, so every instance of this service shares one cache description.
		/// </summary>
		private static CacheDescription<Guid, FournisseurListe> _fournisseurListeCacheDescription =
			new CacheDescription<Guid, FournisseurListe>(ObjectScope.ApplicativeContainer);

		protected override CacheDescription<Guid, FournisseurListe> GetCacheDescription()
		{
			return _fournisseurListeCacheDescription;
		}
		#endregion

		#region Méthodes de chargement

		protected override BusinessResult<FournisseurListe> ChargerElement(Guid key)
		{
			var resultat = new BusinessResult<FournisseurListe>();
			BusinessResult<List<FournisseurListe>> resultatListe = ChargerListe(new[] { key }, InfosAChargerClientFournisseurListeEnum.Aucune);
			resultat.Merge(resultatListe);
			// A failed or empty response leaves Value unset; if the service succeeds but returns
			// nothing for the key, the caller gets a successful result with no element.
			if (resultat.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultatListe.Value))
			{
				resultat.Value = resultatListe.Value.FirstOrDefault();
			}
			return resultat;
		}

		public BusinessResult<List<FournisseurListe>> ChargerListe(ClientFournisseurLookupFilter filtre)
		{
			return ChargerListe(filtre, InfosAChargerClientFournisseurListeEnum.Aucune);
		}

		public BusinessResult<List<FournisseurListe>> ChargerListe(ClientFournisseurLookupFilter filtre, InfosAChargerClientFournisseurListeEnum infosACharger)
		{
			var resultat = new BusinessResult<List<FournisseurListe>>();
			FournisseurListeChargerStreamResponse vResultat = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerFournisseurListesAvecFiltre(new FournisseurListeChargerParameters { Filtre = filtre, InfosACharger = infosACharger });
			resultat.Merge(vResultat.Br);
			if (vResultat.Br.IsSuccess)
			{
				// Wrapping the iterator in a List runs it now, which is what updates the cache;
				// returning the bare iterator would leave the cache untouched until someone
				// enumerated it.
				resultat.Value = new List<FournisseurListe>(AlimenterCache(vResultat.Stream));
			}
			return resultat;
		}
		
		/// <summary>
		/// Retournes the a list fournisseurs by ids value.
		/// </summary>
		/// <param name="listeId">The liste id fournisseur.</param>
		/// <param name="infosACharger">Information à charger.</param>
		/// <returns>Retournes a list of fournisseurs.</returns>
		public BusinessResult<List<FournisseurListe>> ChargerListe(IEnumerable<Guid> listeId, InfosAChargerClientFournisseurListeEnum infosACharger)
		{
			var resultat = new BusinessResult<List<FournisseurListe>>();
			using (var inStream = new MemoryStream(1024))
			{
				var serializer = new DataContractSerializer(typeof(List<Guid>));
				// The identifiers are copied to a list once and serialized as a List<Guid>; an
				// empty sequence is still sent to the service.
				serializer.WriteObject(inStream, listeId.ToList());
				inStream.Flush();
				// Rewinds after writing so the service reads the identifiers from the start of the
				// stream rather than from its end.
				inStream.Position = 0;
				IFournisseurStreamingService service = ServiceProviderHelper<IFournisseurStreamingService>.Instance;
				var parameters = new FournisseurListeChargerStreamParameters { InStream = inStream, InfosACharger = infosACharger };
				var response = service.ChargerListeFournisseurListeAvecListeId(parameters);
				resultat.Merge(response.Br);
				if (response.Br.IsSuccess)
				{
					// The response is read inside the using block, while the request stream is
					// still open.
					resultat.Value = new List<FournisseurListe>(AlimenterCache(response.Stream));
				}
			}
			return resultat;
		}
		#endregion


		/// <summary>
		/// Because the body yields, the null check and the deserialization run only when
		/// enumeration starts, not when the method is called.
		/// </summary>
		private IEnumerable<FournisseurListe> AlimenterCache(Stream streamFournisseurListe)
		{
			Requires.NotNull(streamFournisseurListe, "streamFournisseurListe");
			var serializer = new DataContractSerializer(typeof(List<FournisseurListe>));
			List<FournisseurListe> listeResponseChargerListe = (List<FournisseurListe>)serializer.ReadObject(streamFournisseurListe);
			FournisseurListe itemCache;
			// Le cache est alors alimenté avec les FournisseurListes chargés
			foreach (FournisseurListe entity in listeResponseChargerListe)
			{
				if (Cache.TryGetByTechnicalKey(entity.Id, out itemCache) && itemCache != null)
				{
					// FournisseurListe déjà en cache
					CloneableManager.DeepCopy(entity, itemCache);
				}
				else
				{
					Cache.Add(entity);
					itemCache = entity;
				}
				yield return itemCache;
			}
		}
	}
}
