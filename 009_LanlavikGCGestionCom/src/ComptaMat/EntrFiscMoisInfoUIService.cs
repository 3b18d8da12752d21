// Missing from the first commit, written from its callers (part 015's blocked-wine, dressing and bottling entries): the
// client cache of the DRM situation of a bonded warehouse's months, read from the hosted IMvtComptaMatService (part 004).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class EntrFiscMoisInfoUIService
    {
        public static readonly ObjectDescription<EntrFiscMoisInfoUIService> DefaultDescription = new ObjectDescription<EntrFiscMoisInfoUIService>(ObjectScope.Session);

        private readonly Dictionary<Tuple<Guid, DateTime>, EntrFiscMoisInfo> _cache = new Dictionary<Tuple<Guid, DateTime>, EntrFiscMoisInfo>();

        /// <summary>La situation du mois pour l'entrepôt fiscal (null hors de ses campagnes), gardée en cache une fois lue.</summary>
        public EntrFiscMoisInfo DonnerElementParEntityKey(Guid entrFiscId, DateTime mois, out BusinessResult businessResult)
        {
            var cle = Tuple.Create(entrFiscId, new DateTime(mois.Year, mois.Month, 1));
            EntrFiscMoisInfo info;
            if (_cache.TryGetValue(cle, out info))
            {
                businessResult = new BusinessResult();
                return info;
            }
            info = ServiceProviderHelper<IMvtComptaMatService>.Instance.DonnerEntrFiscMoisInfo(entrFiscId, cle.Item2, out businessResult);
            if (businessResult.IsSuccess)
            {
                _cache[cle] = info;
            }
            return info;
        }

        public void InvaliderCache()
        {
            _cache.Clear();
        }
    }

    public partial class DeclarationsDataProvider
    {
        public EntrFiscMoisInfoUIService EntrFiscMoisInfoUIService { get; } = new EntrFiscMoisInfoUIService();
    }
}
