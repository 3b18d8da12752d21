using Lanlavik.GC.GestionCom.Produits;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Règles métier associées à ConditionnementLookupFilter.
    /// </summary>
    public static class ConditionnementLookupFilterRules
    {
        /// <summary>
        /// Filtrer la liste de conditionnements par le filtre.
        /// </summary>
        /// <param name="listeConditionnements">Liste des conditionnements.</param>
        /// <param name="filtre">Filtre à appliquer.</param>
        /// <returns>Le résulat filtré.</returns>
        /// <remarks>
        /// Si EstNonLoge et EstLoge ont la même valeur, la liste est renvoyée sans filtre.
        /// </remarks>
        public static IEnumerable<Conditionnement> FiltrerListeConditionnements(
            IEnumerable<Conditionnement> listeConditionnements,
            ConditionnementLookupFilter filtre)
        {
            if (filtre != null)
            {
                // If both flags are equal, whether both true or both false, no filter is applied
                // and the same sequence is returned.
                if (filtre.EstLoge == filtre.EstNonLoge)
                {
                    return listeConditionnements;
                }
                else
                {
                    // The filter is deferred and re-evaluated on each enumeration of the result.
                    return listeConditionnements.Where(conditionnement => conditionnement.Loge == filtre.EstLoge);
                }
            }
            else
            {
                return listeConditionnements;
            }
        }
    }
}
