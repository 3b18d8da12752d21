/*
 * FoireSalon lookup keyed by Guid whose only filter setting, AfficherCode, picks which field the
 * entries display. Entries come from FoireUIService and are ordered by Code. Single keys are
 * resolved through the same service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Data;
using Lanlavik.Windows;


namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Serializable filter for FoireLookupModule; a new instance has AfficherCode false, so entries
    /// show Libelle until it is set.
    /// </summary>
    [DataContractAttribute]
    public class FoireFiltre
    {
        #region Membres

        [DataMemberAttribute]
        public bool AfficherCode { get; set; }

        #endregion Membres
    }

    public class FoireLookupModule : UICustomLookupModule<FoireLookupModule, FoireSalon, System.Guid, FoireFiltre>
    {
        #region Surcharges des méthodes protégées

        /// <summary>
        /// Récupère la liste des entités.
        /// </summary>
        protected override IEnumerable<FoireSalon> LoadEntities()
        {
            BusinessResult res;

            IEnumerable<FoireSalon> foList = InstanceFor<FoireUIService>(FoireUIService.DefaultDescription).DonnerListe(out res);
            ThrowBusinessResult(res);

            // Sorting is skipped when the service returns null or nothing, so a null list is
            // returned as is. OrderBy is deferred, so the sort runs when the caller enumerates.
            if (!EnumerableHelper.IsNullOrEmpty(foList))
                foList = foList.OrderBy(fo => fo.Code);

            return foList;
        }

        /// <summary>
        /// Récupère l'entité en cours de la vue.
        /// </summary>
        protected override FoireSalon KeyToEntity(System.Guid key)
        {
            // An empty key returns null without calling the service.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(key))
            {
                BusinessResult res;

                return InstanceFor<FoireUIService>(FoireUIService.DefaultDescription)
                               .DonnerElement(key, out res);
            }
            return null;
        }

        protected override string ViewToText(EntityViewBase<FoireSalon> view)
        {
            // Read on every call, so the displayed field follows the filter's current value: true
            // shows Code, false shows Libelle.
            if (Params.Entity.AfficherCode)
            {
                return view.Entity.Code;
            }
            else
            {
                return view.Entity.Libelle;
            }
        }

        #endregion Surcharges des méthodes protégées
    }
}
