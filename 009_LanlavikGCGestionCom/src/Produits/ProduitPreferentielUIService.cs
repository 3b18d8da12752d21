/*
 * Holds the full ProduitPreferentiel list in an Application-scope list cache, loaded in a single
 * call to IProduitService. DonnerListeParSiteId finds the ParamGenCaisse record of a site through
 * ParamGenCaisseUIService. It then filters the cached full list to entries bearing that record's
 * Id. A failure or missing record at either step leaves the result's Value unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitPreferentielUIService : UIServiceListeCacheBase<ProduitPreferentielUIService, EntityKey, ProduitPreferentiel>
    {
        //Déclaration de la description du cache
        private static CacheDescription<EntityKey, ProduitPreferentiel> _deviseCacheDescription = new CacheDescription<EntityKey, ProduitPreferentiel>(Lanlavik.ComponentModel.ObjectScope.Application);

        //Remplissage de la description du cache
        protected override CacheDescription<EntityKey, ProduitPreferentiel> GetCacheDescription()
        {
            return _deviseCacheDescription;
        }

        protected override IEnumerable<ProduitPreferentiel> ChargerListe(out BusinessResult br)
        {
            br = new BusinessResult();

            // The service returns its own BusinessResult. Its messages are merged into br, and its
            // Value is returned whatever the outcome.
            var res = ServiceProviderHelper<IProduitService>.Instance.ChargerListeProduitPreferentiel();
            br.Merge(res);
            return res.Value;
        }

        public BusinessResult<IEnumerable<ProduitPreferentiel>> DonnerListeParSiteId(Guid siteId)
        {
            var res = new BusinessResult<IEnumerable<ProduitPreferentiel>>();
            var brParam = InstanceFor<ParamGenCaisseUIService>(ParamGenCaisseUIService.DefaultDescription).DonnerElementParSiteId(siteId);
            res.Merge(brParam);
            // A site with no record gives a null Value, and no error is added here.
            if (res.IsSuccess && brParam.Value != null)
            {
                var brTous = DonnerListe();
                res.Merge(brTous);
                if (res.IsSuccess)
                {
                    // Where is lazy: filtering happens when the caller enumerates, over the list
                    // DonnerListe returned.
                    res.Value = brTous.Value.Where(x => x.ParamGenCaisseId.IsEqual(brParam.Value.Id));
                }
            }
            return res;
        }
    }
}
