/*
 * Code/Libelle lookup over the same visible Categorie list and CategorielUIService as the category
 * lookup. It checks the business result before returning a single element and displays each entry
 * by its Code.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class SujetGRCLookupModule : CodeLibelleLookupModule<SujetGRCLookupModule, Categorie, Guid, CategorielUIService>
    {
        protected override IEnumerable<Categorie> LoadEntities()
        {
            BusinessResult businessResult;
            IEnumerable<Categorie> result = this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription).DonnerListeVisible(out businessResult);
            // ThrowBusinessResult is applied to the status before the list is returned.
            ThrowBusinessResult(businessResult);
            return result;
        }

        protected override Categorie KeyToEntity(Guid key)
        {
            // Empty or null keys skip the service call and give null.
            if (!key.IsNullOrEmpty())
            {
                BusinessResult businessResult;
                Categorie result = this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription).DonnerElement(key, out businessResult);
                // The element is returned only when its business result passes the check.
                // Otherwise the method falls through to null.
                if (CheckBusinessResult(businessResult))
                {
                    return result;
                }
            }
            return null;
        }

        protected override string ViewToText(EntityViewBase<Categorie> view)
        {
            // Shows Code rather than Libelle. A null view gives an empty string.
            if (view != null)
                return view.Entity.Code;
            return string.Empty;
        }

        protected override CategorielUIService GetUIService
        {
            get
            {
                return this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Creation and editing use the same SaisieCategorieGRCFormProxy as the category lookup.
        /// </summary>
        protected override Type GetUIFormProxyType()
        {
            return typeof(SaisieCategorieGRCFormProxy);
        }
    }
}
