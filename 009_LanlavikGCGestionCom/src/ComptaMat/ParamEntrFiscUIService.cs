// Missing from the first commit, written from its callers (the screens of parts 005 and 015): the client cache of the
// declaration settings of the bonded warehouses, by id, loaded from the ComptaMat service IParamEntrFiscService (part 004).
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamEntrFiscUIService : UIServiceListeCacheBase<ParamEntrFiscUIService, Guid, ParamEntrFisc>
    {
        private static readonly CacheDescription<Guid, ParamEntrFisc> ParamEntrFiscCacheDescription = new CacheDescription<Guid, ParamEntrFisc>(ObjectScope.Session);

        protected override CacheDescription<Guid, ParamEntrFisc> GetCacheDescription()
        {
            return ParamEntrFiscCacheDescription;
        }

        protected override IEnumerable<ParamEntrFisc> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IParamEntrFiscService>.Instance.ChargerListeParamEntrFisc(out br);
        }

        /// <summary>The folder where the settings put the warehouse's electronic DRM files (RepertoireExportDRMDemat; null when none).</summary>
        public BusinessResult<string> ChargerRepertoireFichierDematParEntrFiscId(Guid paramEntrFiscId)
        {
            BusinessResult br;
            ParamEntrFisc paramEntrFisc = DonnerElement(paramEntrFiscId, out br);
            var result = new BusinessResult<string> { Value = paramEntrFisc != null ? paramEntrFisc.RepertoireExportDRMDemat : null };
            result.Merge(br);
            return result;
        }
    }

    public partial class ParametreComptaMatDataProvider
    {
        public ParamEntrFiscUIService ParamEntrFiscUIService
        {
            get { return InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription); }
        }
    }
}
