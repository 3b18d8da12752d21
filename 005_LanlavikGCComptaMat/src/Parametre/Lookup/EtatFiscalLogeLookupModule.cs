/*
 * Supplies a lookup over EtatFiscalLoge entities keyed by string, reached through the
 * EtatFiscalLogeUIService of a ParametreComptaMatDataProvider resolved on each access. Neither the
 * list load nor the single-key load caches anything. Each passes its business result to
 * CheckBusinessResult and then returns what the service gave.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class EtatFiscalLogeLookupModule : UICustomLookupModule<EtatFiscalLogeLookupModule, EtatFiscalLoge, string>
    {
        #region Data Providers

        private ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #endregion

        #region Implementation of ILookupEntityEdit<EtatFiscalLoge>
        protected override IEnumerable<EtatFiscalLoge> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = this.ParametreComptaMatProvider.EtatFiscalLogeUIService.DonnerListe(out result);
            // The service's list is returned as received after CheckBusinessResult, with no
            // filtering or copying.
            CheckBusinessResult(result);
            return enumMvt;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<EtatFiscalLoge,string>
        protected override EtatFiscalLoge KeyToEntity(string key)
        {
            BusinessResult result;
            var u = this.ParametreComptaMatProvider.EtatFiscalLogeUIService.DonnerElement(key, out result);
            CheckBusinessResult(result);
            return u;
        }
        #endregion
        #region Implementation of LookupModule<EtatFiscalLoge>

        protected override string ViewToText(Windows.Data.EntityViewBase<EtatFiscalLoge> view)
        {
            // Requires.NotNull rejects a null view before Entity.Libelle is dereferenced.
            Lanlavik.Requires.NotNull(view, "view");
            return view.Entity.Libelle;
        }

        #endregion
    }
}
