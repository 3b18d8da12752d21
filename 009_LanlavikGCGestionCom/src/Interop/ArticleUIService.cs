using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Interop
{
	/// <summary>
	/// Caches articles by Guid for the session scope; lookups by code or by id list go through the
	/// cache first, then to the native module for the rest.
	/// </summary>
	public class ArticleUIService : UIServiceCacheBase<ArticleUIService, Guid, Produits.Article>
	{
		static CacheDescription<Guid, Produits.Article> ArticleCacheDescription = new CacheDescription<Guid, Produits.Article>(ObjectScope.Session);

		protected override CacheDescription<Guid, Produits.Article> GetCacheDescription()
		{
			return ArticleCacheDescription;
		}

		/// <summary>
		/// Called by the cache base when a key is missing; the native module's result and its
		/// BusinessResult are passed straight back.
		/// </summary>
		protected override Produits.Article ChargerElement(Guid key, out BusinessResult br)
		{
			return ArticleInteropServiceProxy.Instance.ChargerArticleParId(key, out br);
		}
        
        /// <summary>
        /// Donne la liste d'array selon la liste des code article passée en paramètre
        /// </summary>
        /// <param name="listeCode">Liste de Code Article</param>
        /// <returns>Elle retourne premierement de prendre de cache les objets puis s'il trouve pas dans le cache il va appel a ArticleInteropServiceProxy</returns>
	    public BusinessResult<List<Produits.Article>> DonnerListeElementParListeCode(List<string> listeCode)
		{
            var br = new BusinessResult<List<Produits.Article>>
		    {
                Value = new List<Produits.Article>()
		    };
            var listeCodeNonChargee = new List<string>();
            // Duplicate codes are collapsed before lookup, so each code is searched and loaded at
            // most once.
            var codeValues = new HashSet<string>(listeCode);
            foreach (string code in codeValues)
            {
                // Cache values are scanned linearly with a case-insensitive match, so "abc" finds
                // an article cached as "ABC".
                var value = Cache.Values.FirstOrDefault(art => string.Equals(art.Code, code, StringComparison.OrdinalIgnoreCase));
                if (value != null)
                    br.Value.Add(value);
                else
                    listeCodeNonChargee.Add(code);
            }
            // The native module is called even when every code was found in the cache, in which
            // case the list sent is empty.
            var brCharge = ArticleInteropServiceProxy.Instance.ChargerListeArticleParCode(listeCodeNonChargee);
            br.Merge(brCharge);
            // Loaded articles are cached and returned only if both the cache pass and the native
            // load succeeded; on failure only cached hits are returned.
            if (br.IsSuccess)
            {
                Cache.Add(brCharge.Value);
                br.Value.AddRange(brCharge.Value);
            }
            return br;
        }
        /// <summary>
        /// Donne la liste d'array selon la liste des guid fourni en parmamètre
        /// </summary>
        /// <param name="listeProduitsIds"> Liste de Id de Article</param>
        /// <returns>Elle retourne premierement de prendre de cache les objets puis s'il trouve pas dans le cache il va appel a ArticleInteropServiceProxy</returns>
        public BusinessResult<List<Produits.Article>> DonnerListeElementsParListeIds(List<Guid> listeProduitsIds)
		{
			var br = new BusinessResult<List<Produits.Article>>
			{
				Value = new List<Produits.Article>()
			};
			// Duplicate ids are removed so each missing key is requested once.
			HashSet<Guid> huid = new HashSet<Guid>(listeProduitsIds);
			IEnumerable<Produits.Article> elementsCaches;
			IEnumerable<Guid> clesNonTrouvees;

			Cache.GetByTechnicalKeys(huid, out elementsCaches, out clesNonTrouvees);

			br.Value.AddRange(elementsCaches);

			// The native module is only asked for ids the cache did not hold.
			if (clesNonTrouvees.Any())
			{
                var elementsNonCaches = ArticleInteropServiceProxy.Instance.ChargerListeArticleParId(clesNonTrouvees.ToList(), out var brGlobal);
			    br.Merge(brGlobal);

			    if (br.IsSuccess)
			    {
			        Cache.Add(elementsNonCaches);
			        br.Value.AddRange(elementsNonCaches);
			    }
            }

			return br;
		}
	}
}
