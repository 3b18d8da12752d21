/*
 * Supplies the list of billing entities to client code through the list-cache base. On first use
 * the base's DonnerListe calls ChargerListe, which fetches every entity from the remote
 * IEntrepriseFacturanteService, and later reads come from the cache described by a static
 * description with Infrastructure scope. The two lookups below read that cached list: one picks
 * the entity whose Dossier code sorts first, the other matches a Dossier code exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common.Tiers
{
    public class EntrepriseFacturanteUIService : UIServiceListeCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>
    {
        #region Methods

        /// <summary>
        /// Merges the service result into br so that DonnerListe in the base sees its violations.
        /// resultat.Value is returned even on failure, but the base only caches it when br succeeds
        /// and the list is not null.
        /// </summary>
        protected override IEnumerable<EntrepriseFacturante> ChargerListe(out BusinessResult br)
        {
            BusinessResult<List<EntrepriseFacturante>> resultat;

            br = new BusinessResult();

            resultat = ServiceProviderHelper<IEntrepriseFacturanteService>.Instance.ChargerListeEntreprisesFacturantes();

            br.Merge(resultat);

            IEnumerable<EntrepriseFacturante> liste = resultat.Value;
            return liste;
        }

        /// <summary>
        /// Every instance returns the same static description.
        /// </summary>
        protected override CacheDescription<Guid, EntrepriseFacturante> GetCacheDescription()
        {
            return _entrepriseFacturanteCacheDescription;
        }

        /// <summary>
        /// Charger la première société du dossier par ordre alphabétique de code
        /// </summary>
        /// <remarks>
        /// Renvoi null si aucune entreprise n'est disponible.
        /// </remarks>
        public EntrepriseFacturante ChargerIdPremiereSocieteDuDossier
        {
            get
            {
                BusinessResult br;
                // br is discarded, so a load failure is not reported by this property.
                IEnumerable<EntrepriseFacturante> entrepriseFacturante = DonnerListe(out br);

                if (entrepriseFacturante.Any())
                {

                    // Uses the default string ordering of Dossier.Code: with codes "B01" and
                    // "A02", the entity with "A02" is returned.
                    return entrepriseFacturante.OrderBy(s => s.Dossier.Code).First();
                }

                return null;
            }
        }

        /// <summary>
        /// Donner l'entreprise facturante selon son code.
        /// </summary>
        /// <param name="entrepriseFacturanteCode">Le code de l'entreprise facturante.</param>
        public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturantePourCode(string entrepriseFacturanteCode)
        {
            var result = new BusinessResult<EntrepriseFacturante>();

            var entrepriseFacturanteList = DonnerListe();
            result.Merge(entrepriseFacturanteList);

            // The lookup runs only when the load succeeded and the list has elements; otherwise
            // Value stays unset and the result carries the merged outcome.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(entrepriseFacturanteList.Value))
            {
                // The ordinal comparison is case-sensitive, so "abc" does not match "ABC". When
                // nothing matches, Value is null while IsSuccess is unchanged.
                result.Value = entrepriseFacturanteList.Value.FirstOrDefault(e => String.Compare(e.Dossier.Code, entrepriseFacturanteCode, StringComparison.Ordinal) == 0);
            }

            return result;
        }
        #endregion

        // Définition du cache.
        private static CacheDescription<Guid, EntrepriseFacturante> _entrepriseFacturanteCacheDescription = new CacheDescription<Guid, EntrepriseFacturante>(ObjectScope.Infrastructure);
    }
}
