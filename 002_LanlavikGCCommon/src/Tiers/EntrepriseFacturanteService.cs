// Missing from the first commit, written from its caller (part 006 CuverieDataProviderService): the accounting year of an
// invoicing company at a date (null when none holds it).
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.Common.Tiers
{
    public partial class EntrepriseFacturanteService
    {
        public static ExoComptaSocie ChargerExoComptaMat(Guid societeId, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            return ExoComptaSocieDAL.Charger(societeId, dt, br).FirstOrDefault();
        }
    }
}
