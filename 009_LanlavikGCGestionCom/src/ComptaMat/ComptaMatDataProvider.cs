using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Client provider of the excise-accounting reference data: the UI services queued with
    /// AjouterDonneesRefACharger are filled by one call to the GestionCom data-provider service, whose
    /// answer carries the ComptaMat reference lists (ComptaMatDonneesRef).
    /// </summary>
    public class ComptaMatDataProvider : DataProviderGCBase<ComptaMatDataProvider, ComptaMatRequetesCache, ComptaMatDonneesRef>
    {
        /// <summary>
        /// Asks the server for the reference lists of the given entity type names; null when the call fails.
        /// </summary>
        internal static ComptaMatDonneesRef ChargerDonneesRefComptaMat(List<string> listeNomsTypes, out BusinessResult br)
        {
            GestionComDonneesRef donneesRef = ServiceProviderHelper<IGestionComDataProviderService>.Instance.ChargerDonneesReference(listeNomsTypes, out br);
            return donneesRef == null ? null : donneesRef.ComptaMatDonneesRef;
        }

        protected override ComptaMatDonneesRef InternalChargerRequetesCacheListe(List<string> listeIdService, out BusinessResult businessResult)
        {
            return ChargerDonneesRefComptaMat(listeIdService, out businessResult);
        }

        /// <summary>No request object is sent: the reference lists are loaded service by service.</summary>
        protected override void ChargerRequetesCache(ComptaMatRequetesCache requetesCache, out BusinessResult br)
        {
            br = new BusinessResult();
        }

        protected override bool RechercherDonneesManquantes(ComptaMatRequetesCache requetesCache)
        {
            return false;
        }
    }
}
