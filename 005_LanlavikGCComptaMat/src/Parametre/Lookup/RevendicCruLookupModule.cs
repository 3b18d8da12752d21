using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    /// <summary>
    /// Classe déclarant un <see cref="Lanlavik.Windows.Lookups.ListLookupModule{TModule, TEntity, TKey}"/> de revendicateur cru.
    /// </summary>
    public class RevendicCruLookupModule : UICustomLookupModule<RevendicCruLookupModule, RevendicCru, string>
    {
        /// <summary>
        /// Liste des revendicateur cru.
        /// </summary>
        private static IList<RevendicCru> ListeRevendicCru { get; set; }

        /// <summary>
        /// Retourne une liste de revendicateur cru
        /// </summary>
        /// <returns>Liste de revendicateur cru</returns>
        protected override IEnumerable<RevendicCru> LoadEntities()
        {
            // Every call goes back to the service, so the pick list reflects the current data each
            // time it is opened rather than a snapshot.
            BusinessResult resultat;
            var lstRevendicCru = ComptaMatDataProvider.RevendicCruUIService.DonnerListe(out resultat);
            // A violation in the result is raised here instead of returning a partial or empty
            // list that would look like "no claimant".
            this.ThrowBusinessResult(resultat);
            return lstRevendicCru;
        }

        /// <summary>
        /// Retourne le revendicateur cru
        /// </summary>
        /// <param name="key">Identifiant du revendicateur cru</param>
        /// <returns>Revendicateur cru</returns>
        protected override RevendicCru KeyToEntity(string key)
        {
            BusinessResult result;
            // A single key is fetched from the service, not searched in the loaded list, so a key
            // absent from the last list can still resolve.
            var revendicCru = ComptaMatDataProvider.RevendicCruUIService.DonnerElement(key, out result);
            this.ThrowBusinessResult(result);
            return revendicCru;
        }

        /// <summary>
        /// Retourne le texte associé à la vue
        /// </summary>
        /// <param name="view">Vue du modèle</param>
        /// <returns>Texte affichable</returns>
        protected override string ViewToText(EntityViewBase<RevendicCru> view)
        {
            // The entity's label is what the lookup shows; the string key is never displayed.
            return view.Entity.Libelle;
        }

        /// <summary>
        /// Fournisseur de données ComptaMat.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatDataProvider
        {
            get
            {
                // Resolved on each access, so the module holds no reference of its own to the
                // provider.
                return this.InstanceFor<ParametreComptaMatDataProvider>();
            }
        }
    }
}
