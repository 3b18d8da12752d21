/*
 * Fetches the customs duties and taxes list from the duties service, copies each entry's id and
 * two labels onto its row view, and sorts the rows by type label then category label after the
 * base default sort. The list is not cached here, so each LoadItems call queries the service
 * again.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Classe de gestion du module de navigation de la fiche des Droits de taxes doanes.
    /// </summary>
    public class DroitsTaxesListeNavigationModule : NavigationListeModule<DroitsTaxesDouaneListe, EntityViewBase<DroitsTaxesDouaneListe>>
    {
        /// <summary>
        /// Chargement des items.
        /// </summary>
        /// <returns>La liste des Droits taxes</returns>
        protected override IList<DroitsTaxesDouaneListe> LoadItems()
        {
            BusinessResult lBusinessResult;
            var liste = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouaneListe(out lBusinessResult);
            // Any violation in the business result yields null and discards the returned list.
            return lBusinessResult.HasViolations() ? null : liste;
        }

        protected override void MiseAJourViewSuivantUneEntite(DroitsTaxesDouaneListe entite, EntityViewBase<DroitsTaxesDouaneListe> view)
        {
            view.Entity.Id = entite.Id;
            view.Entity.CategorieLibelle = entite.CategorieLibelle;
            view.Entity.TypeDroitLibelle = entite.TypeDroitLibelle;
        }

        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            // Because these are added after the base sort, the type label is the primary key and
            // the category label breaks ties within a type.
            CurrentItems.SortDescriptions.Add(new SortDescription("TypeDroitLibelle", ListSortDirection.Ascending));
            CurrentItems.SortDescriptions.Add(new SortDescription("CategorieLibelle", ListSortDirection.Ascending));
        }
    }
}
