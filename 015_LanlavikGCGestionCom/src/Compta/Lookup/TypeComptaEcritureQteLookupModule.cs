/*
 * Provides a lookup over TypeComptaEcritureQte entities keyed by string. The base class gets its
 * service through GetServiceCache, which returns the one held by ComptaDataProvider. It then loads
 * the list through LoadEntities and shows each entry as text through ViewToText.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Design;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Compta.Lookup
{
    /// <summary>
    /// Module de lookup des natures quantité
    /// </summary>
    public class TypeComptaEcritureQteLookupModule : UICustomLookupModuleGC<TypeComptaEcritureQteLookupModule, TypeComptaEcritureQte, string, TypeComptaEcritureQteUIService>
    {
        /// <summary>
        /// ComptaDataProvider
        /// </summary>
        public ComptaDataProvider ComptaDataProvider
        {
            get { return this.InstanceFor<ComptaDataProvider>(); }
        }

        protected override TypeComptaEcritureQteUIService GetServiceCache()
        {
            return ComptaDataProvider.TypeComptaEcritureQteUIService;
        }

        protected override IEnumerable<TypeComptaEcritureQte> LoadEntities()
        {
            BusinessResult result;
            // DonnerListe reports its outcome through the out result rather than the return value,
            // so that result goes to CheckBusinessResult before the list is returned.
            IEnumerable<TypeComptaEcritureQte> retVal = UIServiceCache.DonnerListe(out result);
            CheckBusinessResult(result);

            return retVal;
        }

        protected override string ViewToText(EntityViewBase<TypeComptaEcritureQte> view)
        {
            // The text shown for an entry is its Libelle alone.
            return view.Entity.Libelle;
        }
    }
}
