/*
 * Supplies a fully cached, singleton-scoped set of Karnott equipment models keyed by int. When the
 * base class asks for entities, LoadEntities fetches the raw equipment models through the Karnott
 * API helper and merges that call's result into its own. It converts the list into
 * EquipementModeleKarnott objects only when the merged result reports success.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
    using System;
    using System.Collections.Generic;

    public class EquipementModeleKarnottBusinessDataProvider : FullCachedBusinessDataProviderBase<EquipementModeleKarnottBusinessDataProvider, int, EquipementModeleKarnott>
    {
        /// <summary>
        /// Static, so GetCacheDescription hands the base class the same description object on every
        /// call.
        /// </summary>
        private static CacheDescription<int, EquipementModeleKarnott> _cacheDescription = new CacheDescription<int, EquipementModeleKarnott>(ObjectScope.Singleton);

        protected override CacheDescription<int, EquipementModeleKarnott> GetCacheDescription()
        {
            return _cacheDescription;
        }

        protected override BusinessResult<IEnumerable<EquipementModeleKarnott>> LoadEntities()
        {
            BusinessResult<IEnumerable<EquipementModeleKarnott>> listeEquipementModeleKarnott = new BusinessResult<IEnumerable<EquipementModeleKarnott>>();
            BusinessResult<IList<EquipmentModel>> lisModels = base.InstanceFor<KarnottAPIServiceHelper>(KarnottAPIServiceHelper.Description).ChargerEquipmentModels();
            // Merging before the success check carries any error from the API call into the
            // returned result.
            listeEquipementModeleKarnott.Merge(lisModels);
            // On failure Value is left unset and the conversion is skipped, so the caller must
            // check IsSuccess before reading Value.
            if (listeEquipementModeleKarnott.IsSuccess)
            {
                listeEquipementModeleKarnott.Value = KarnottUIRules.ListeEquipmentModelVersListeEquipementModelKarnott(lisModels.Value);
            }
            return listeEquipementModeleKarnott;
        }
    }
}
