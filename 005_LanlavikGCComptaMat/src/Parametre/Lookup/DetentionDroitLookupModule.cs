/*
 * Supplies a lookup over DetentionDroit entities keyed by string through the
 * DetentionDroitUIService of a ParametreComptaMatDataProvider resolved on each access. The list
 * load and the single-key load each call the service without caching. Both hand their business
 * result to CheckBusinessResult and then return whatever the service gave.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class DetentionDroitLookupModule : UICustomLookupModule<DetentionDroitLookupModule, DetentionDroit, string>
    {
        #region Data Providers

        private ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #endregion

        #region Implementation of ILookupEntityEdit<DetentionDroit>
        protected override IEnumerable<DetentionDroit> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = this.ParametreComptaMatProvider.DetentionDroitUIService.DonnerListe(out result);
            // The result goes to CheckBusinessResult here, whereas the Couleur and EBacchus
            // lookups use ThrowBusinessResult.
            CheckBusinessResult(result);
            return enumMvt;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<DetentionDroit,string>
        protected override DetentionDroit KeyToEntity(string key)
        {
            BusinessResult result;
            var u = this.ParametreComptaMatProvider.DetentionDroitUIService.DonnerElement(key, out result);
            CheckBusinessResult(result);
            return u;
        }
        #endregion
        #region Implementation of LookupModule<DetentionDroit>

        protected override string ViewToText(Windows.Data.EntityViewBase<DetentionDroit> view)
        {
            // A null view is rejected through Requires.NotNull before the entity's Libelle is
            // read.
            Lanlavik.Requires.NotNull(view, "view");
            return view.Entity.Libelle;
        }

        #endregion
    }
}
