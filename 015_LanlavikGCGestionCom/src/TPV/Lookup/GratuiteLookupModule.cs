/*
 * Provides a lookup over gratuities keyed by Guid. The full list and single items are both fetched
 * through GratuiteUIService, and each item is shown by its Libelle. Both loading paths hand the
 * service's BusinessResult to ThrowBusinessResult before returning anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.Lookups;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    /// <summary>
    /// Une gratuité.
    /// </summary>
    public class GratuiteLookupModule : Windows.Lookups.UICustomLookupModule<GratuiteLookupModule, Documents.Gratuite, Guid>
    {
        #region Méthodes de UILookupModuleBase
        /// <summary>
        /// Charge les gratuités.
        /// </summary>
        protected override IEnumerable<Documents.Gratuite> LoadEntities()
        {
            Data.BusinessResult businessResult;
            // ToList turns the service's sequence into a concrete list before the business result
            // is checked.
            var result = InstanceFor<GratuiteUIService>().DonnerListe(out businessResult).ToList();
            // The list is returned only after its business result has gone through
            // ThrowBusinessResult.
            ThrowBusinessResult(businessResult);
            return result;
        }

        /// <summary>
        /// Charge la gratuité.
        /// </summary>
        protected override Documents.Gratuite KeyToEntity(Guid key)
        {
            Data.BusinessResult businessResult;
            Documents.Gratuite result = InstanceFor<GratuiteUIService>().DonnerElement(key, out businessResult);
            // Same check as in LoadEntities, applied to a single gratuity fetched by its key.
            ThrowBusinessResult(businessResult);
            return result;
        }

        /// <summary>
        /// Texte de chaque élément.
        /// </summary>
        protected override string ViewToText(EntityViewBase<Documents.Gratuite> view)
        {
            // The text shown for each item in the lookup is the gratuity's Libelle.
            return view.Entity.Libelle;
        }
        #endregion
    }
}
