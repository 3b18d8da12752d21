/*
 * Supplies a lookup over VinAlc entities keyed by Guid and driven by a VinAlcLookupFilter. The
 * list comes from VinAlcUIService.DonnerListeVisible with entities flagged EstFamilleVCI removed.
 * KeyToEntity fetches a single element by key through DonnerElement without that exclusion. The
 * filter's EstAffichageCode flag decides whether entries read as Code or as Libelle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vin")]
    public class VinAlcLookupModule : UICustomLookupModule<VinAlcLookupModule, VinAlc, Guid, VinAlcLookupFilter>
    {
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #region Implementation of ILookupEntityRetrieval<VinAlc,Guid>
        protected override VinAlc KeyToEntity(Guid key)
        {
            BusinessResult result;
            var VinAlcEtoile = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return VinAlcEtoile;
        }
        #endregion

        #region Implementation of ILookupEntityEdit<VinAlc>
        protected override IEnumerable<VinAlc> LoadEntities()
        {
            BusinessResult result;
            var res = this.ParametreComptaMatDataProvider.VinAlcUIService.DonnerListeVisible(out result);
            ThrowBusinessResult(result);
            // Where is deferred, so the EstFamilleVCI test runs when the caller enumerates the
            // returned sequence, not inside this method.
            return res.Where(v => !v.EstFamilleVCI);
        }
        #endregion

        protected override string ViewToText(Windows.Data.EntityViewBase<VinAlc> view)
        {
            // For example, with EstAffichageCode set, an entity shows its Code; with it cleared,
            // its Libelle.
            if (Params.Entity.EstAffichageCode)
            {
                return view.Entity.Code;
            }
            return view.Entity.Libelle;
        }
    }
}
