// Missing from the first commit, written from its caller (part 015's lookup of the states of documents to
// integrate): the client-side cache of the external document states of the connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class EtatDocumentExterneConnecteurUIService : UIServiceListeCacheBase<EtatDocumentExterneConnecteurUIService, Guid, EtatDocumentExterneConnecteur>
    {
        private static CacheDescription<Guid, EtatDocumentExterneConnecteur> _etatDocumentExterneConnecteurCacheDescription =
            new CacheDescription<Guid, EtatDocumentExterneConnecteur>(ObjectScope.Application);

        protected override CacheDescription<Guid, EtatDocumentExterneConnecteur> GetCacheDescription()
        {
            return _etatDocumentExterneConnecteurCacheDescription;
        }

        protected override BusinessResult<IEnumerable<EtatDocumentExterneConnecteur>> ChargerListe()
        {
            var liste = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeEtatDocumentExterne();
            var result = new BusinessResult<IEnumerable<EtatDocumentExterneConnecteur>>();
            result.Merge(liste);
            result.Value = liste.Value;
            return result;
        }

        /// <summary>The states of one connector's documents.</summary>
        public BusinessResult<IEnumerable<EtatDocumentExterneConnecteur>> DonnerListeFiltre(Guid connecteurId)
        {
            var result = DonnerListe();
            if (result.Value != null)
            {
                result.Value = result.Value.Where(x => x.ConnecteurId == connecteurId).ToList();
            }
            return result;
        }
    }
}
