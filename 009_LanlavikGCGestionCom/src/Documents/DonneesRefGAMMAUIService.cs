using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Contracts;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service UI des donnees de reference GAMMA.
    /// </summary>
    public class DonneesRefGAMMAUIService : UIServiceListeCacheBase<DonneesRefGAMMAUIService, EntityKey, DonneesRefGAMMA>
    {
        #region Objets

        /// <summary>
        /// Descriptif du cache.
        /// </summary>
        private static CacheDescription<EntityKey, DonneesRefGAMMA> DonneesRefGAMMACacheDescription =
            new CacheDescription<EntityKey, DonneesRefGAMMA>(ObjectScope.Application);

        #endregion

        #region Chargement

        /// <summary>
        /// Donne la liste des données de référence GAMMA.
        /// </summary>
        /// <param name="br"></param>
        /// <returns>La liste des données de référence GAMMA.</returns>
        protected override IEnumerable<DonneesRefGAMMA> ChargerListe(out BusinessResult br)
        {
            // The GAMMA reference list comes from the server title movement service, not from the
            // interop layer.
            return ServiceProviderHelper<ITitreMouvementService>.Instance.ChargerListeDonneesRefGAMMA(out br);
        }

        #endregion

        /// <summary>
        /// Retourner le cache correspondant
        /// </summary>
        protected override CacheDescription<EntityKey, DonneesRefGAMMA> GetCacheDescription()
        {
            // Application scope: the GAMMA reference data is loaded once and shared by every
            // session in the process.
            return DonneesRefGAMMACacheDescription;
        }
    }
}
