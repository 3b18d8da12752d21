/*
 * Supplies a lookup over Couleur entities keyed by string through the CouleurUIService of a
 * ParametreComptaMatDataProvider. The list load and the single-key load both query the service
 * directly. Each passes its business result to ThrowBusinessResult before returning what the
 * service gave, and every entity is displayed by its Libelle.
 */
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class CouleurLookupModule : UICustomLookupModule<CouleurLookupModule, Couleur, string>
    {
        #region Data Providers

        /// <summary>
        /// Resolved through InstanceFor each time it is read, so the module keeps no provider
        /// reference of its own.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatDataProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #endregion

        #region Implementation of ILookupEntityEdit<Couleur>
        protected override IEnumerable<Couleur> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = this.ComptaMatDataProvider.CouleurUIService.DonnerListe(out result);
            ThrowBusinessResult(result);
            return enumMvt;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<Couleur,string>
        protected override Couleur KeyToEntity(string key)
        {
            BusinessResult result;
            var mvtRecap = this.ComptaMatDataProvider.CouleurUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return mvtRecap;
        }
        #endregion

        #region Implementation of LookupModule<Couleur>

        protected override string ViewToText(Windows.Data.EntityViewBase<Couleur> view)
        {
            return view.Entity.Libelle;
        }

        #endregion
    }
}
