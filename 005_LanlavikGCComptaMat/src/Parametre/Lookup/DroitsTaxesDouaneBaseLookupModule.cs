/*
 * Supplies a lookup over DroitsTaxesDouaneBase entities keyed by string, loaded through
 * IDroitsTaxesService into a static list that all instances share. The first LoadEntities call
 * fills the list. KeyToEntity refills it if needed and searches it by Id instead of querying the
 * service per key, and ViewToText shows the Libelle.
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
    public class DroitsTaxesDouaneBaseLookupModule : UICustomLookupModule<DroitsTaxesDouaneBaseLookupModule, DroitsTaxesDouaneBase, string>
    {
        /// <summary>
        /// Shared by every instance because it is static; it remains null until a load stores the
        /// service's list, after which no further service call is made.
        /// </summary>
        private static System.Collections.Generic.IList<Lanlavik.GC.ComptaMat.Parametre.DroitsTaxesDouaneBase> listeDroitsTaxesDouaneBaseOuverture = null;
        #region Implementation of ILookupEntityEdit<DroitsTaxesDouaneBase>
        protected override IEnumerable<DroitsTaxesDouaneBase> LoadEntities()
        {
            if (listeDroitsTaxesDouaneBaseOuverture == null)
            {
                BusinessResult resultat;
                listeDroitsTaxesDouaneBaseOuverture = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.ComptaMat.Parametre.IDroitsTaxesService>.Instance.ChargerListeDroitsTaxesDouaneBase(out resultat);
                // Violations are handed to AffichageErreurs.Afficher and execution continues, so
                // the list returned alongside them is kept.
                if (resultat.HasViolations()) Lanlavik.GC.Common.AffichageErreurs.Afficher(resultat);
            }
            return listeDroitsTaxesDouaneBaseOuverture;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<DroitsTaxesDouaneBase,string>
        protected override DroitsTaxesDouaneBase KeyToEntity(string key)
        {
            // Invoked only for its side effect of filling the static list; Find returns the first
            // entity with a matching Id, or null if there is none.
            LoadEntities();
            return listeDroitsTaxesDouaneBaseOuverture.ToList().Find(l => l.Id == key);
        }
        #endregion
        #region Implementation of LookupModule<DroitsTaxesDouaneBase>

        protected override string ViewToText(Windows.Data.EntityViewBase<DroitsTaxesDouaneBase> view)
        {
            return view.Entity.Libelle;
        }

        #endregion
    }
    
}
