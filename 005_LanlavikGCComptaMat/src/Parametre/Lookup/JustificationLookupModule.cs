/*
 * Supplies a lookup over MvtComptaMatNature entities keyed by string through the
 * MvtComptaMatNatureUIService of a ParametreComptaMatDataProvider. The offered list comes from
 * DonnerListePourSaisieMvtDivers. KeyToEntity asks the service through DonnerElement rather than
 * searching that list. Both pass their business result to ThrowBusinessResult, and each entity
 * displays its Libelle.
 */
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class JustificationLookupModule : UICustomLookupModule<JustificationLookupModule, MvtComptaMatNature, string>
    {
        #region Implementation of ILookupEntityEdit<MvtComptaMatNature>
        protected override IEnumerable<MvtComptaMatNature> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = this.ComptaMatDataProvider.MvtComptaMatNatureUIService.DonnerListePourSaisieMvtDivers(out result);
            ThrowBusinessResult(result);
            return enumMvt;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<MvtComptaMatNature,string>
        protected override MvtComptaMatNature KeyToEntity(string key)
        {
            BusinessResult result;
            // Resolution by key goes through DonnerElement, not the DonnerListePourSaisieMvtDivers
            // query used for the list.
            var mvtNature = this.ComptaMatDataProvider.MvtComptaMatNatureUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return mvtNature;
        }
        #endregion

        #region Implementation of LookupModule<MvtComptaMatNature>

        protected override string ViewToText(Windows.Data.EntityViewBase<MvtComptaMatNature> view)
        {
            return view.Entity.Libelle;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved through InstanceFor on each read rather than stored in a field.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatDataProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }
        #endregion
    }
}
