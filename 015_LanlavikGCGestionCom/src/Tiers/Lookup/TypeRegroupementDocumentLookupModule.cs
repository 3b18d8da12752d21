/*
 * Lookup of TypeRegroupementDocument entries keyed by string. Both loading the list and resolving
 * a key call TypeRegroupementDocumentUIService on TiersDataProvider and check the business result
 * before the value is returned. Each entry is displayed as its Id.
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
    public class TypeRegroupementDocumentLookupModule : UICustomLookupModule<TypeRegroupementDocumentLookupModule, TypeRegroupementDocument, string>
    {
        /// <summary>
        /// Resolved through InstanceFor on each access; no instance is kept in the module.
        /// </summary>
        public TiersDataProvider TiersDataProvider
        {
            get { return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription); }
        }

        protected override TypeRegroupementDocument KeyToEntity(string key)
        {
            BusinessResult res;
            var typeRegroupementDocument = TiersDataProvider.TypeRegroupementDocumentUIService.DonnerElement(key, out res);
            CheckBusinessResult(res);
            return typeRegroupementDocument;
        }

        protected override IEnumerable<TypeRegroupementDocument> LoadEntities()
        {
            BusinessResult res;
            // The service fills res through an out parameter, so the check must follow the call
            // before the list is returned.
            var typeRegroupementDocuments = TiersDataProvider.TypeRegroupementDocumentUIService.DonnerListeVisible(out res);
            CheckBusinessResult(res);
            return typeRegroupementDocuments;
        }

        protected override string ViewToText(EntityViewBase<TypeRegroupementDocument> view)
        {
            // Shows the Id, which is a string like the lookup key.
            return view.Entity.Id;
        }
    }
}
