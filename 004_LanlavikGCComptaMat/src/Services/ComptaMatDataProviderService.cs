// Missing from the first commit, written from its caller (part 006 CuverieDataProviderService): the excise-accounting reference
// data of the entity types named, each name it loads taken off the list. It loads the bonded warehouses (EntrFisc) through
// EntrFiscDAL; the other lists have no reader in the code base.
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat
{
    public static class ComptaMatDataProviderService
    {
        public static ComptaMatDonneesRef TryChargerDonneesReference(List<string> listeNomsTypesEntites, out BusinessResult br)
        {
            Requires.NotNull(listeNomsTypesEntites, "listeNomsTypesEntites");
            br = new BusinessResult();
            var donneesRef = new ComptaMatDonneesRef();
            if (listeNomsTypesEntites.Contains(typeof(EntrFisc).Name))
            {
                donneesRef.EntrFisc.AddRange(EntrFiscDAL.ChargerListeEntrFisc(br));
                listeNomsTypesEntites.Remove(typeof(EntrFisc).Name);
            }
            return donneesRef;
        }
    }
}
