// Missing from the first commit, written from its caller (the shipment lookup of this part): the client list of the
// shipments the lookup offers, loaded from the shipment contract IExpeditionService (part 010): every shipment, or only
// those of the given documents.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ExpeditionLookupUIService : UIServiceListeCacheBase<ExpeditionLookupUIService, Guid, ExpeditionListe>
    {
        private static readonly CacheDescription<Guid, ExpeditionListe> ExpeditionListeCacheDescription = new CacheDescription<Guid, ExpeditionListe>(ObjectScope.Dossier);

        protected override IEnumerable<ExpeditionListe> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeExpeditionLookup(new List<Guid>(), true, out br);
        }

        /// <summary>
        /// The shipments of the given documents, read from the server each time (not cached).
        /// </summary>
        public static IEnumerable<ExpeditionListe> ChargerListeParId(List<Guid> listeDocumentId, out BusinessResult br)
        {
            return ServiceProviderHelper<IExpeditionService>.Instance.ChargerListeExpeditionLookup(listeDocumentId ?? new List<Guid>(), false, out br);
        }

        protected override CacheDescription<Guid, ExpeditionListe> GetCacheDescription()
        {
            return ExpeditionListeCacheDescription;
        }
    }
}
