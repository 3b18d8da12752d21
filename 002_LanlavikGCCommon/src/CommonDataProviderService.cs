// Missing from the first commit, written from its callers (part 006 CuverieDataProviderService, part 001's CommonDataProvider
// through ICommonDataProviderService): the common reference data of the entity types named, each name it loads taken off
// the list. It loads the accounting years (ExoComptaSocie); the other lists have no reader in the code base.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class CommonDataProviderService : ServiceBase, ICommonDataProviderService
    {
        public CommonDonneesRef ChargerDonneesReference(List<string> listeIdService, out BusinessResult businessResult)
        {
            return TryChargerDonneesReference(new List<string>(listeIdService ?? new List<string>()), out businessResult);
        }

        public static CommonDonneesRef TryChargerDonneesReference(List<string> listeNomsTypesEntites, out BusinessResult br)
        {
            Requires.NotNull(listeNomsTypesEntites, "listeNomsTypesEntites");
            br = new BusinessResult();
            var donneesRef = new CommonDonneesRef();
            if (listeNomsTypesEntites.Contains(typeof(ExoComptaSocie).Name))
            {
                donneesRef.Exercices.AddRange(ExoComptaSocieDAL.Charger(null, null, br));
                listeNomsTypesEntites.Remove(typeof(ExoComptaSocie).Name);
            }
            return donneesRef;
        }
    }
}
