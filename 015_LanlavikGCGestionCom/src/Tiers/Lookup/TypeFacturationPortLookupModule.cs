/*
 * Lookup of TypeFacturationPort entries keyed by string. The list and single-key resolution both
 * call TypeFacturationPortUIService on TiersDataProvider and check the business result before
 * returning. Each entry is shown by its Id.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Data;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class TypeFacturationPortLookupModule : UICustomLookupModule<TypeFacturationPortLookupModule, TypeFacturationPort, string>
    {
        /// <summary>
        /// Resolved through InstanceFor on every access rather than stored in a field.
        /// </summary>
        public TiersDataProvider TiersDataProvider
        {
            get { return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription); }
        }

        protected override TypeFacturationPort KeyToEntity(string key)
        {
            BusinessResult res;
            // The result is checked before the entity is returned, so a failed business result is
            // handled by CheckBusinessResult rather than passed on silently.
            var typeFacturationPort = TiersDataProvider.TypeFacturationPortUIService.DonnerElement(key, out res);
            CheckBusinessResult(res);
            return typeFacturationPort;
        }

        protected override IEnumerable<TypeFacturationPort> LoadEntities()
        {
            BusinessResult res;
            var typeFacturationPorts = TiersDataProvider.TypeFacturationPortUIService.DonnerListeVisible(out res);
            CheckBusinessResult(res);
            return typeFacturationPorts;
        }

        protected override string ViewToText(EntityViewBase<TypeFacturationPort> view)
        {
            // Shows the Id, which is a string like the lookup key.
            return view.Entity.Id;
        }
    }
}
