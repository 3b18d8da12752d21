// Missing from the first commit, written from its callers (part 015's bottling additions, which propose the oenological
// destocking depot of the company): the client cache of the cellar's intervention settings, loaded once from the Cuverie
// service IParamInterventionService (part 010, hosted by the GC server start).
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>Les paramètres des interventions de la cuverie.</summary>
    public class ParamInterventionUIService : UIServiceEntityCacheBase<ParamInterventionUIService, Guid, ParamIntervention>
    {
        private static readonly CacheDescription<Guid, ParamIntervention> _paramInterventionCacheDescription = new CacheDescription<Guid, ParamIntervention>(ObjectScope.Session);

        protected override CacheDescription<Guid, ParamIntervention> GetCacheDescription()
        {
            return _paramInterventionCacheDescription;
        }

        protected override ParamIntervention ChargerElement(out BusinessResult br)
        {
            return ServiceProviderHelper<IParamInterventionService>.Instance.ChargerParamIntervention(out br);
        }

        /// <summary>Le dépôt de déstockage œnologique de la société (null quand elle n'en a pas).</summary>
        public BusinessResult<Guid?> DonnerDepotDestockageOenologique(Guid entrepriseFacturanteId)
        {
            BusinessResult<ParamIntervention> param = DonnerElement();
            var resultat = new BusinessResult<Guid?>();
            resultat.Merge(param);
            if (resultat.IsSuccess && param.Value != null && param.Value.ListeDepotDestockageEntreprise != null)
            {
                resultat.Value = param.Value.ListeDepotDestockageEntreprise
                    .Where(d => d.EntrepriseFacturanteId == entrepriseFacturanteId)
                    .Select(d => d.DepotDestockageId).FirstOrDefault();
            }
            return resultat;
        }
    }
}
