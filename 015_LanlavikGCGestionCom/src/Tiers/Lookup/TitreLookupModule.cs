/*
 * Lookup of titles read from the tiers parameters provider, ordered and displayed by Libelle; a
 * key is resolved by reading a Titre built with only that Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using System.Windows;
using static Lanlavik.Wait;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class TitreLookupModule : UICustomLookupModule<TitreLookupModule, Titre, Guid>
    {
        #region Override Lookup
        protected override IEnumerable<Titre> LoadEntities()
        {
            WaitingUserContext.EnableWaitStatus();
            BusinessResult result;
            IEnumerable<Titre> titres = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres(out result);

            // Sorting happens only on a successful, non-empty read; ToList fixes the sorted order
            // once.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(titres))
                titres = titres.OrderBy(titre => titre.Libelle).ToList();

            // The wait status is turned off before ThrowBusinessResult, so a failed read does not
            // leave it on.
            WaitingUserContext.DisableWaitStatus();
            this.ThrowBusinessResult(result);
            return titres;
        }

        protected override Titre KeyToEntity(Guid key)
        {
            // Only Id is set on the request; Value is returned whatever CheckBusinessResult
            // reports.
            BusinessResult<Titre> result = this.InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireTitre(new Titre() { Id = key });
            this.CheckBusinessResult(result);
            return result.Value;
        }

        protected override string ViewToText(EntityViewBase<Titre> view)
        {
            return view.Entity.Libelle;
        }
        #endregion Override Lookup
    }
}
