/*
 * Supplies a lookup over EBacchus entities keyed by int. Each call queries EBacchusUIService
 * through a ParametreComptaMatDataProvider for the whole list or for one element, and passes the
 * business result to ThrowBusinessResult.
 */
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class EBacchusLookupModule : UICustomLookupModule<EBacchusLookupModule, EBacchus, int>
    {
        /// <summary>
        /// Resolved through InstanceFor on every read.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        protected override IEnumerable<EBacchus> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = this.ComptaMatProvider.EBacchusUIService.DonnerListe(out result);
            ThrowBusinessResult(result);
            return enumMvt;
        }

        protected override EBacchus KeyToEntity(int key)
        {
            BusinessResult result;
            var mvtRecap = this.ComptaMatProvider.EBacchusUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return mvtRecap;
        }

        protected override string ViewToText(Windows.Data.EntityViewBase<EBacchus> view)
        {
            // Shows the entity's Code, where most other lookups here show Libelle.
            return view.Entity.Code;
        }
    }
}
