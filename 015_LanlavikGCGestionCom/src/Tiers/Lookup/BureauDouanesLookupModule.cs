/*
 * Resolves BureauDouanes entities for a lookup control by Guid key and loads the full list through
 * BureauDouanesUIService, showing each entry by its Nom. KeyToEntity calls DonnerElement and
 * LoadEntities calls DonnerListe. Each passes the BusinessResult to CheckBusinessResult before its
 * Value is returned.
 */
using System;
using System.Collections.Generic;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Reflection;
using Lanlavik.Diagnostics;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public  class BureauDouanesLookupModule : UICustomLookupModule<BureauDouanesLookupModule, Lanlavik.GC.GestionCom.Tiers.BureauDouanes, System.Guid>
    {

        #region Protected Methods

        /// <inheritdoc />
        protected override Lanlavik.GC.GestionCom.Tiers.BureauDouanes KeyToEntity(System.Guid key)
        {
            // A null or empty Guid means nothing is selected, so no service call is made and the
            // lookup gets null.
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }
            
            BusinessResult<BureauDouanes> result = this.InstanceFor<BureauDouanesUIService>(BureauDouanesUIService.DefaultDescription).DonnerElement(key);
            this.CheckBusinessResult(result);

            return result.Value;
        }

        /// <inheritdoc />
        protected override IEnumerable<BureauDouanes> LoadEntities()
        {
            try 
            {   
                // The finally block turns the wait status off even if the service call or the
                // check throws, so the indicator cannot stay on.
                Wait.EnableWaitStatus();
            
                BusinessResult<IEnumerable<BureauDouanes>> result = this.InstanceFor<BureauDouanesUIService>(BureauDouanesUIService.DefaultDescription).DonnerListe();
                this.CheckBusinessResult(result);

                return result.Value;
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <inheritdoc />
        protected override string ViewToText(EntityViewBase<BureauDouanes> view)
        {
            // A missing view or entity gives empty text rather than a null reference.
            return view != null && view.Entity != null ? view.Entity.Nom : string.Empty;
        }

        #endregion
    }
}
