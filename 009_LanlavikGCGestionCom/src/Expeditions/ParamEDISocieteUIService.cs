// GC's own client cache service (Lanlavik GC client), missing from the first commit and written from its callers in
// part 015 (the GS1 identification, EDI shipments, Italian export and billing-company screens): the companies' EDI
// settings, loaded once from IParamEDISocieteService and kept in the session cache; one company's settings are
// looked up in that list.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class ParamEDISocieteUIService : UIServiceListeCacheBase<ParamEDISocieteUIService, Guid, ParamEDISociete>
    {
        private static readonly CacheDescription<Guid, ParamEDISociete> ParamEDISocieteCacheDescription = new CacheDescription<Guid, ParamEDISociete>(ObjectScope.Session);

        protected override CacheDescription<Guid, ParamEDISociete> GetCacheDescription()
        {
            return ParamEDISocieteCacheDescription;
        }

        protected override IEnumerable<ParamEDISociete> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IParamEDISocieteService>.Instance.ChargerListeEDISociete(out br);
        }

        /// <summary>The EDI settings of this company (null when it has none or the list could not be loaded).</summary>
        public ParamEDISociete DonnerElementParSocieteId(Guid societeId, out BusinessResult br)
        {
            var liste = DonnerListe(out br);
            return br.IsSuccess && liste != null ? liste.FirstOrDefault(p => p.SocieteId == societeId) : null;
        }
    }
}
