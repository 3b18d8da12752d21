using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des taxes.
    /// </summary>
    public class TaxeUIService : UIServiceListeCacheBase<TaxeUIService, string, Taxe>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<string, Taxe> taxeCacheDescription =
            new CacheDescription<string, Taxe>(ObjectScope.Session);

        #endregion

        #region Chargement

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        /// <returns>Cache description des taxes</returns>
        protected override CacheDescription<string, Taxe> GetCacheDescription()
        {
            // Session scoped: each session loads the tax list on its own.
            return taxeCacheDescription;
        }

        /// <summary>
        /// Donne la liste des taxes.
        /// </summary>   
        /// <returns>La liste des taxes.</returns>
        protected override BusinessResult<IEnumerable<Taxe>> ChargerListe()
        {
            return ArticleInteropServiceProxy.Instance.ChargerListeTaxes();
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Donne la liste des taxes d'un type document et type taxe donné
        /// </summary>
        /// <param name="typeDocument"></param>
        /// <param name="typeTaxe"></param>
        /// <returns></returns>
        public BusinessResult<IEnumerable<Taxe>> DonnerTaxesFiltrees(TypeDocumentTaxeEnum typeDocument, TypeTaxeEnum typeTaxe)
        {
            // Filtering runs on the cached list, so no extra call is made per filter.
            BusinessResult<IEnumerable<Taxe>> result = DonnerListe();

            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                // A tax is kept when all of its type bits are inside the requested typeTaxe and it
                // shares at least one bit with typeDocument; a tax with no type bits passes the
                // first test.
                List<Taxe> listeTaxe = result.Value.Where(t => (t.TypeTaxe & typeTaxe) == t.TypeTaxe && (t.TypeDocumentTaxe & typeDocument) != 0).ToList();
                // Only the returned value is replaced with the filtered list; the cached tax list
                // is left whole.
                result.Value = listeTaxe;
            }

            return result;
        }

        #endregion
    }
}
