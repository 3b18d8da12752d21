/*
 * Fills the base list cache with TypeComptaEcritureQte entries keyed by string, loading the whole
 * list in one call to ITypeComptaEcritureQteService under a single static, dossier-scoped cache
 * description.
 */
namespace Lanlavik.GC.GestionCom.Compta {
	using System.Collections.Generic;

	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;
	using Lanlavik.Windows;

	public class TypeComptaEcritureQteUIService : UIServiceListeCacheBase<TypeComptaEcritureQteUIService, string, TypeComptaEcritureQte> {
		#region Protected Members

		/// <summary>
		/// Static, so every instance hands the base class this same description.
		/// </summary>
		private static CacheDescription<string, TypeComptaEcritureQte> _typeComptaEcritureQteCacheDescription = new CacheDescription<string, TypeComptaEcritureQte>(ObjectScope.Dossier);

		/// <summary>
		/// Renvoi la description de cache statique (cf. CacheAttribute).
		/// </summary>
		protected override CacheDescription<string, TypeComptaEcritureQte> GetCacheDescription() {
			return _typeComptaEcritureQteCacheDescription;
		}

		/// <summary>
		/// Charge une liste d'entité.
		/// </summary>
		protected override BusinessResult<IEnumerable<TypeComptaEcritureQte>> ChargerListe() {
			BusinessResult<IEnumerable<TypeComptaEcritureQte>> result = new BusinessResult<IEnumerable<TypeComptaEcritureQte>>();

			BusinessResult<List<TypeComptaEcritureQte>> typeComptaEcritureQteList = ServiceProviderHelper<ITypeComptaEcritureQteService>.Instance.ChargerListeTypeComptaEcritureQte();
			// Merging carries any errors from the service call into the returned result.
			result.Merge(typeComptaEcritureQteList);
			// Value is taken without checking IsSuccess, so callers should read the result's
			// errors before using the list.
			result.Value = typeComptaEcritureQteList.Value;

			return result;
		}
		#endregion Protected Members
	}
}
