// Missing from the first commit, written from its callers (the communication campaign screens of part 015): the client
// cache of the campaigns' settings, one record read through ICampagneCommunicationService (010) and kept for the session.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    public class ParamCampagneCommunicationUIService : UIServiceEntityCacheBase<ParamCampagneCommunicationUIService, Guid, ParamCampagneCommunication>
    {
        private static readonly CacheDescription<Guid, ParamCampagneCommunication> ParamCampagneCommunicationCacheDescription = new CacheDescription<Guid, ParamCampagneCommunication>(ComponentModel.ObjectScope.Session);

        /// <summary>Charge les paramètres des campagnes de communication.</summary>
        protected override ParamCampagneCommunication ChargerElement(out BusinessResult br)
        {
            BusinessResult<ParamCampagneCommunication> resultat = ServiceProviderHelper<ICampagneCommunicationService>.Instance.ChargerParamCampagneCommunication();
            br = resultat;
            return resultat.Value;
        }

        protected override CacheDescription<Guid, ParamCampagneCommunication> GetCacheDescription()
        {
            return ParamCampagneCommunicationCacheDescription;
        }
    }
}
