// Missing from the first commit, written from their callers (part 005's DRM and register prints, which read the INAO
// appellation, denomination and product of a wine by id): the client caches of the INAO references, each element loaded
// on first request through the ComptaMat reference requests (IParametreComptaMatDataProviderService, part 004).
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class INAOAppellationUIService : UIServiceCacheBase<INAOAppellationUIService, int, INAOAppellation>
    {
        private static readonly CacheDescription<int, INAOAppellation> INAOAppellationCacheDescription = new CacheDescription<int, INAOAppellation>(ObjectScope.Session);

        protected override CacheDescription<int, INAOAppellation> GetCacheDescription()
        {
            return INAOAppellationCacheDescription;
        }

        protected override BusinessResult<INAOAppellation> ChargerElement(int key)
        {
            var requetes = new ParametreComptaMatRequetesCache();
            requetes.INAOAppellationRequeteCache.Add(new INAOAppellationRequeteCache { CleTechnique = key });
            return INAORequetes.Charger(requetes, r => r.INAOAppellationRequeteCache.Select(q => q.Entite).FirstOrDefault());
        }
    }

    public class INAODenominationUIService : UIServiceCacheBase<INAODenominationUIService, int, INAODenomination>
    {
        private static readonly CacheDescription<int, INAODenomination> INAODenominationCacheDescription = new CacheDescription<int, INAODenomination>(ObjectScope.Session);

        protected override CacheDescription<int, INAODenomination> GetCacheDescription()
        {
            return INAODenominationCacheDescription;
        }

        protected override BusinessResult<INAODenomination> ChargerElement(int key)
        {
            var requetes = new ParametreComptaMatRequetesCache();
            requetes.INAODenominationRequeteCache.Add(new INAODenominationRequeteCache { CleTechnique = key });
            return INAORequetes.Charger(requetes, r => r.INAODenominationRequeteCache.Select(q => q.Entite).FirstOrDefault());
        }
    }

    public class INAOProduitUIService : UIServiceCacheBase<INAOProduitUIService, int, INAOProduit>
    {
        private static readonly CacheDescription<int, INAOProduit> INAOProduitCacheDescription = new CacheDescription<int, INAOProduit>(ObjectScope.Session);

        protected override CacheDescription<int, INAOProduit> GetCacheDescription()
        {
            return INAOProduitCacheDescription;
        }

        protected override BusinessResult<INAOProduit> ChargerElement(int key)
        {
            var requetes = new ParametreComptaMatRequetesCache();
            requetes.INAOProduitRequeteCache.Add(new INAOProduitRequeteCache { CleTechnique = key });
            return INAORequetes.Charger(requetes, r => r.INAOProduitRequeteCache.Select(q => q.Entite).FirstOrDefault());
        }
    }

    internal static class INAORequetes
    {
        /// <summary>Envoie la requête au serveur ; l'entité qu'il y a mise revient dans Value (nulle si la table ne l'a pas).</summary>
        internal static BusinessResult<T> Charger<T>(ParametreComptaMatRequetesCache requetes, Func<ParametreComptaMatRequetesCache, T> entite)
        {
            BusinessResult businessResult;
            ParametreComptaMatRequetesCache reponse = ServiceProviderHelper<IParametreComptaMatDataProviderService>.Instance.Charger(requetes, out businessResult);
            var resultat = new BusinessResult<T>();
            resultat.Merge(businessResult);
            if (resultat.IsSuccess && reponse != null)
            {
                resultat.Value = entite(reponse);
            }
            return resultat;
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public INAOAppellationUIService INAOAppellationUIService
        {
            get { return InstanceFor<INAOAppellationUIService>(INAOAppellationUIService.DefaultDescription); }
        }

        public INAODenominationUIService INAODenominationUIService
        {
            get { return InstanceFor<INAODenominationUIService>(INAODenominationUIService.DefaultDescription); }
        }

        public INAOProduitUIService INAOProduitUIService
        {
            get { return InstanceFor<INAOProduitUIService>(INAOProduitUIService.DefaultDescription); }
        }
    }
}
