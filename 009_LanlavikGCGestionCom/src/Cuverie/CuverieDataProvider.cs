using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie
{
    /// <summary>
    /// Fournisseur des données de référence de la cuverie : les services clients qui s'y inscrivent
    /// (AjouterDonneesRefACharger) sont remplis par un seul appel au service ICuverieDataProviderService.
    /// </summary>
    public class CuverieDataProvider : DataProviderGCBase<CuverieDataProvider, CuverieRequetesCache, CuverieDonneesRef>
    {
        /// <summary>
        /// Charge les données de référence des types d'entités inscrits.
        /// </summary>
        protected override CuverieDonneesRef InternalChargerRequetesCacheListe(List<string> listeIdService, out BusinessResult businessResult)
        {
            return ServiceProviderHelper<ICuverieDataProviderService>.Instance.ChargerDonneesReference(listeIdService, out businessResult);
        }

        /// <summary>
        /// Les données de la cuverie viennent toutes par les données de référence : rien à charger ici.
        /// </summary>
        protected override void ChargerRequetesCache(CuverieRequetesCache requetesCache, out BusinessResult br)
        {
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(CuverieRequetesCache requetesCache)
        {
            return true;
        }
    }
}
