using Lanlavik.Data;
using Lanlavik.GC.Common.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Service UI pour l'entité <see cref="ActivationFonctionnalite"/>.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Ordre imposé respectant une logique")]
    public class ActivationFonctionnaliteUIService : UIServiceListeCacheBase<ActivationFonctionnaliteUIService, string, ActivationFonctionnalite>
    {
        #region Static members

        /// <summary>
        /// One cache per process, shared by every instance of this UI service.
        /// </summary>
        private static CacheDescription<string, ActivationFonctionnalite> ActivationFonctionnaliteCacheDescription { get; } = new CacheDescription<string, ActivationFonctionnalite>(ComponentModel.ObjectScope.Process);

        #endregion Static members

        #region Instance members

        /// <summary>
        /// Retourne la cacheDescription de l'entité par défaut.
        /// </summary>
        /// <returns>la description du cache</returns>
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Refactor ncessaire pour pouvoir suivre STYLECOP")]
        protected override CacheDescription<string, ActivationFonctionnalite> GetCacheDescription()
        {
            return ActivationFonctionnaliteCacheDescription;
        }

        /// <summary>
        /// Permet de charger la liste des activations de fonctionnalités.
        /// </summary>
        /// <returns>retourne l'ensemble des entités.</returns>
        protected override BusinessResult<System.Collections.Generic.IEnumerable<ActivationFonctionnalite>> ChargerListe()
        {
            return ServiceModel.ServiceProviderHelper<IActivationFonctionnaliteService>.Instance.ChargerListe();
        }

        /// <summary>
        /// Retourne si la fonctionnalité correspondant au code passé en paramètre est active.
        /// </summary>
        /// <param name="codeFonctionnalite">Le code de la fonctionnalité.</param>
        /// <returns>Vrai si la fonctionnalité correspondant au code passé en paramètre est active; sinon faux.</returns>
        public BusinessResult<bool> EstFonctionnaliteActive(string codeFonctionnalite)
        {
            // The result starts as false, so a failed load, an unknown code or an inactive feature
            // all give false.
            BusinessResult<bool> estActiveResult = new BusinessResult<bool> { Value = false };

            // The list comes through the base class's cache, which ChargerListe fills with data
            // from the remote service.
            var listeResult = DonnerListe();

            // Merging copies any load errors onto the result. A failed load therefore returns
            // false together with those errors, not just a bare false.
            estActiveResult.Merge(listeResult);

            if (estActiveResult.IsSuccess)
            {
                // The match ignores case, so "abc" and "ABC" find the same entry. Only the first
                // match counts when codes repeat. A null code matches only an entry whose code is
                // also null.
                var fonctionnalite = System.Linq.Enumerable.FirstOrDefault(listeResult.Value, (x) => string.Equals(codeFonctionnalite, x.Fonctionnalite, System.StringComparison.OrdinalIgnoreCase));

                // A code with no entry is reported as inactive but still successful. It is not
                // treated as an error.
                if (fonctionnalite != null && fonctionnalite.EstActive)
                {
                    estActiveResult.Value = true;
                }
            }

            return estActiveResult;
        }

        #endregion Instance members
    }
}
