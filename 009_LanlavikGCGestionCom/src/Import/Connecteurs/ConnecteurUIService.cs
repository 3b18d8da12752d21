// GC's own client cache service (Lanlavik GC client), missing from the first commit and written from its callers in
// part 015 (the connector lookup, mapping and settings screens): the connectors with all their settings, loaded once
// from IConnecteurService and kept in the session cache; one connector not yet cached is loaded by its id.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class ConnecteurUIService : UIServiceListeCacheBase<ConnecteurUIService, Guid, Connecteur>
    {
        private static readonly CacheDescription<Guid, Connecteur> ConnecteurCacheDescription = new CacheDescription<Guid, Connecteur>(ObjectScope.Session);

        protected override CacheDescription<Guid, Connecteur> GetCacheDescription()
        {
            return ConnecteurCacheDescription;
        }

        protected override BusinessResult<IEnumerable<Connecteur>> ChargerListe()
        {
            return ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeConnecteur(ConnecteurEtendueEnum.Tout, new ConnecteurFiltre());
        }

        protected override BusinessResult<Connecteur> ChargerElement(Guid key)
        {
            return ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteur(key);
        }
    }
}
