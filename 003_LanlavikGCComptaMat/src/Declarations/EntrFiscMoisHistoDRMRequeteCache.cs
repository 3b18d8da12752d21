using System;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour le client.
    /// Stockage du get filtré par l'entreprise fiscale
    /// Name attendu par le tiers : BrlEntitiesRequeteCacheBase<DataKey(EntrFiscId),Entité>, il faut surcharger RequeteCacheBase
    /// </summary>
    [DataContract]
    public class EntrFiscMoisHistoDRMRequeteCache : RequeteCacheBase<EntityKey, EntrFiscMoisHistoDRM>
    {
    }
}
