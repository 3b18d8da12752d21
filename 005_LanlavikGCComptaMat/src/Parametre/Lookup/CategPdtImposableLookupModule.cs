/*
 * Supplies a lookup over CategPdtImposable entities keyed by string, fetched through
 * IDroitsTaxesService and kept in a static list shared by every instance of the module.
 * LoadEntities fills that list on first use, KeyToEntity reuses it to find an entity by Id, and
 * ViewToText shows the entity's Libelle.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class CategPdtImposableLookupModule : UICustomLookupModule<CategPdtImposableLookupModule, CategPdtImposable, string>
    {
        /// <summary>
        /// Static, so it stays null until LoadEntities stores the service's list; from then on
        /// every instance reads that same list without calling the service again.
        /// </summary>
        private static System.Collections.Generic.IList<Lanlavik.GC.ComptaMat.Parametre.CategPdtImposable> listeCategPdtImposableOuverture = null;
        #region Implementation of ILookupEntityEdit<CategPdtImposable>
        protected override IEnumerable<CategPdtImposable> LoadEntities()
        {
            if (listeCategPdtImposableOuverture == null)
            {
                BusinessResult resultat;
                listeCategPdtImposableOuverture = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Parametre.IDroitsTaxesService>.Instance.ChargerListeCategPdtImposable(out resultat);
                // Violations go to AffichageErreurs.Afficher and no exception is raised here, so
                // whatever the service returned is still stored and returned.
                if (resultat.HasViolations()) Lanlavik.GC.Common.AffichageErreurs.Afficher(resultat);
            }
            return listeCategPdtImposableOuverture;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<CategPdtImposable,string>
        protected override CategPdtImposable KeyToEntity(string key)
        {
            // Called only to make sure the static list is filled; Find then returns the first
            // entity whose Id equals key, or null when none matches.
            LoadEntities();
            return listeCategPdtImposableOuverture.ToList().Find(l => l.Id == key);
        }
        #endregion
        #region Implementation of LookupModule<CategPdtImposable>

        protected override string ViewToText(Windows.Data.EntityViewBase<CategPdtImposable> view)
        {
            return view.Entity.Libelle;
        }

        #endregion
    }
    
}
