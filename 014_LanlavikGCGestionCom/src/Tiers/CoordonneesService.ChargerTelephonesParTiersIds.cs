// Missing from the first commit, written from its caller (part 014 DepotService, list of depots): the phones and e-mails of
// several third parties, by third party (one load each, as ChargerTelephonesParTiersId/ChargerEmailsParTiersId give them).
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial class CoordonneesService
    {
        public static BusinessResult<Dictionary<Guid, List<Telephone>>> ChargerTelephonesParTiersIds(IEnumerable<Guid> listeTiersId)
        {
            return ChargerParTiers(listeTiersId, new CoordonneesService().ChargerTelephonesParTiersId);
        }

        public static BusinessResult<Dictionary<Guid, List<Email>>> ChargerEmailsParTiersIds(IEnumerable<Guid> listeTiersId)
        {
            return ChargerParTiers(listeTiersId, new CoordonneesService().ChargerEmailsParTiersId);
        }

        private static BusinessResult<Dictionary<Guid, List<T>>> ChargerParTiers<T>(IEnumerable<Guid> listeTiersId, Func<Guid, BusinessResult<List<T>>> charger)
        {
            var resultat = new BusinessResult<Dictionary<Guid, List<T>>> { Value = new Dictionary<Guid, List<T>>() };
            foreach (Guid tiersId in listeTiersId)
            {
                BusinessResult<List<T>> resultatTiers = charger(tiersId);
                resultat.Merge(resultatTiers);
                if (!resultat.IsSuccess)
                {
                    break;
                }
                resultat.Value[tiersId] = resultatTiers.Value;
            }
            return resultat;
        }
    }
}
