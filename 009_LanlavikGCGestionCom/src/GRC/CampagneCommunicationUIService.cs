// Missing from the first commit, written from its callers (part 015's campaign lookup and entry rules):
// the client-side cache of the communication campaigns, loaded whole from the campaign service.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class CampagneCommunicationUIService : UIServiceListeCacheBase<CampagneCommunicationUIService, Guid, CampagneCommunication>
    {
        public static CacheDescription<Guid, CampagneCommunication> CampagneCommunicationCacheDescription =
            new CacheDescription<Guid, CampagneCommunication>(ObjectScope.Application);

        protected override CacheDescription<Guid, CampagneCommunication> GetCacheDescription()
        {
            return CampagneCommunicationCacheDescription;
        }

        protected override BusinessResult<IEnumerable<CampagneCommunication>> ChargerListe()
        {
            // No filter: every campaign of the file.
            return ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerListeCampagneCommunication(null);
        }
    }
}
