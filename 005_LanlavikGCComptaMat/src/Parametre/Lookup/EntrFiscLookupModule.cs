/*
 * Supplies a filtered lookup over EntrFiscLookup entities keyed by Guid. LoadEntities fetches the
 * full list from EntrFiscLookupUIService, and when the filter's EntrFiscId list is non-empty it
 * keeps only the entities whose Id appears there. The outcome is stored in a static field shared
 * by all instances. KeyToEntity queries the service directly by key without applying that filter,
 * and ViewToText builds the label with EntrFiscRules.EntrFiscLib.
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
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "EntrFisc"),
    SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public class EntrFiscLookupModule : UICustomLookupModule<EntrFiscLookupModule, EntrFiscLookup,Guid, EntrFiscListeFilter>
    {
        /// <summary>
        /// Static and overwritten on every LoadEntities call, so it holds the list from the latest
        /// load made by any instance.
        /// </summary>
        static IList<EntrFiscLookup> lstEntrFiscOuverture = null;

        #region Data Providers

        private ParametreComptaMatDataProvider parametreComptaMatProvider
        {
            get { return InstanceFor(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        #endregion

        #region Implementation of ILookupEntityEdit<EntrFisc>
        protected override IEnumerable<EntrFiscLookup> LoadEntities()
        {
            BusinessResult result;
            var enumMvt = parametreComptaMatProvider.EntrFiscLookupUIService.DonnerListe(out result);
            ThrowBusinessResult(result);
            var listeEntrFisc = enumMvt.ToList<EntrFiscLookup>();
            // A null or empty EntrFiscId list means no filtering. For example, ids {A, B} against
            // a service list {A, C} keep only A, in service order, while an empty list keeps both
            // A and C.
            if (Entity.Params.EntrFiscId != null && Entity.Params.EntrFiscId.Count > 0)
            {
                lstEntrFiscOuverture = new List<EntrFiscLookup>();
                foreach (var entrFisc in listeEntrFisc)
                {
                    if (Entity.Params.EntrFiscId.IndexOf(entrFisc.Id) != -1)
                        lstEntrFiscOuverture.Add(entrFisc);
                }
            }
            else
                lstEntrFiscOuverture = listeEntrFisc;
            return lstEntrFiscOuverture;
        }
        #endregion

        #region Implementation of ILookupEntityRetrieval<EntrFisc,Guid>
        protected override EntrFiscLookup KeyToEntity(Guid key)
        {
            BusinessResult result;
            var mvtRecap = InstanceFor(EntrFiscLookupUIService.DefaultDescription).DonnerElement(key, out result);
            ThrowBusinessResult(result);
            return mvtRecap;
        }
        #endregion

        #region Implementation of LookupModule<REC>
        protected override string ViewToText(Windows.Data.EntityViewBase<EntrFiscLookup> view)
        {
            return EntrFiscRules.EntrFiscLib(view.Entity);
        }
        #endregion

    }

}
