// Missing from the first commit, written from its caller (part 014 TransfertStockCommercialisableService): the wines/spirits whose
// stock becomes marketable only some months after drawing (NbMoisAvantCommercialisation).
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class VinAlcService
    {
        /// <summary>The wines/spirits whose stock becomes marketable only some months after drawing.</summary>
        public static BusinessResult<List<VinAlc>> ChargerListeVinAlcRCA()
        {
            var businessResult = new BusinessResult<List<VinAlc>>();
            businessResult.Value = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.Simple, businessResult).Where(v => v.NbMoisAvantCommercialisation > 0).ToList();
            return businessResult;
        }
    }
}
