using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.GRC.Views;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Module de liste `Collaborateur` utilisé dans le `Lookup` des `Collaborateur`.
    /// <seealso cref="CollaborateurGC" />
    /// </summary>
    public class CollaborateurLookupModule : Windows.Lookups.UICustomLookupModule<CollaborateurLookupModule, CollaborateurGC, CollaborateurGCView, Guid, Windows.Data.EmptyEntity>
    {
        #region Overrides

        /// <summary>
        /// Méthode chargée de retrouver un `CollaborateurGC` dans la source de données.
        /// </summary>
        /// <param name="key">La clé à récupérer.</param>
        /// <returns>L'entité ayant la clé indiquée.</returns>
        protected override CollaborateurGC KeyToEntity(Guid key)
        {
            // The service reports errors through an out parameter rather than a wrapped result.
            BusinessResult res;
            // The returned entity is whatever the service gives, even when the result reports a
            // failure; the check below decides what happens then.
            var editeur = InstanceFor<TiersDataProvider>().CollaborateurGCUIService.DonnerElement(key, out res);
            CheckBusinessResult(res);
            return editeur;
        }

        /// <summary>
        /// Méthode  de chargement de la liste de `CollaborateurGC` visibles dans la source de données.
        /// </summary>
        /// <returns>La liste des `CollaborateurGC`s visibles.</returns>
        protected override IEnumerable<CollaborateurGC> LoadEntities()
        {
            BusinessResult res;
            IEnumerable<CollaborateurGC> results = InstanceFor<TiersDataProvider>().CollaborateurGCUIService.DonnerListeVisible(out res);
            // Unlike the key lookup, loading the list throws on a failed result instead of only
            // checking it.
            ThrowBusinessResult(res);
            // Sorted by code so the list order matches the code shown as text.
            return results.OrderBy(c => c.Code);
        }

         /// <summary>
        /// Méthode permettant de retourner une représenation textuelle de la vue passée en argument.
        /// </summary>
        /// <param name="view">La vue sélectionnée.</param>
        /// <returns>La représentation sous forme de chaîne de la vue.</returns>
        protected override string ViewToText(CollaborateurGCView view)
        {
            return view.Entity.Code;
        }

        #endregion

    }
}
