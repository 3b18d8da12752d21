using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Module de liste `DelaiReglements` utilisé dans le `Lookup` des `DelaiReglements`.
    /// <para>
    /// <seealso cref="DelaiReglement" />
    /// </para>
    /// </summary>
    public class DelaiReglementLookupModule : UICustomLookupModule<DelaiReglementLookupModule, DelaiReglement, string>
    {
        #region Overrides

        /// <summary>
        /// Méthode chargée de retrouver la liste des `DelaiReglements` dans la source de données.
        /// </summary>
        /// <returns>La liste complète des `DelaiReglements`.</returns>
        protected override IEnumerable<DelaiReglement> LoadEntities()
        {
            // Payment terms are keyed by a string code rather than a Guid.
            BusinessResult<IEnumerable<DelaiReglement>> result = InstanceFor<DelaiReglementUIService>().DonnerListe();
            // When the check fails the list is null, not empty, so callers must handle a null
            // result.
            return CheckBusinessResult(result) ? result.Value : null;
        }

        /// <summary>
        /// Méthode chargée de retrouver un `DelaiReglement` dans la source de données.
        /// </summary>
        /// <param name="key">La clé à récupérer.</param>
        /// <returns>L'entité ayant la clé indiquée.</returns>
        protected override DelaiReglement KeyToEntity(string key)
        {
            // Lookup by code; a failed check yields null instead of an exception.
            BusinessResult<DelaiReglement> result = InstanceFor<DelaiReglementUIService>().DonnerElement(key);
            return CheckBusinessResult(result) ? result.Value : null;
        }

        /// <summary>
        /// Méthode permettant de retourner une représenation textuelle de la vue passée en argument.
        /// </summary>
        /// <param name="view">La vue sélectionnée.</param>
        /// <returns>La représentation sous forme de chaîne de la vue.</returns>
        protected override string ViewToText(EntityViewBase<DelaiReglement> view)
        {
            // The code is shown as text, matching the string key.
            return view.Entity.Code;
        }

        #endregion
    }
}
