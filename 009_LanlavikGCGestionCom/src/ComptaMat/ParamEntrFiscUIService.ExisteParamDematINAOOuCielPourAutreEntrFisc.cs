// Missing from the first commit, written from its caller (part 005's regional settings, which fills the INAO codes of the wines
// only when no other tax warehouse already files its DRM through a portal keeping them): whether the declaration settings of
// another warehouse than paramEntrFiscId file the electronic DRM through a portal whose manager keeps the INAO codes
// (estINAO), or else the CIEL labels; read from the cached settings and warehouses.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamEntrFiscUIService
    {
        public BusinessResult<bool> ExisteParamDematINAOOuCielPourAutreEntrFisc(bool estINAO, Guid paramEntrFiscId)
        {
            var resultat = new BusinessResult<bool>();
            BusinessResult br;
            List<ParamEntrFisc> autresDemat = (DonnerListe(out br) ?? Enumerable.Empty<ParamEntrFisc>())
                .Where(p => p.EstDematDRM && p.Id != paramEntrFiscId).ToList();
            resultat.Merge(br);
            if (!resultat.IsSuccess || autresDemat.Count == 0)
            {
                return resultat;
            }
            IEnumerable<EntrFisc> entrFiscs = InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerListe(out br);
            resultat.Merge(br);
            if (!resultat.IsSuccess || entrFiscs == null)
            {
                return resultat;
            }
            foreach (ParamEntrFisc paramEntrFisc in autresDemat)
            {
                EntrFisc entrFisc = entrFiscs.FirstOrDefault(e => e.ParamEntrFiscId == paramEntrFisc.Id);
                if (entrFisc == null)
                {
                    continue;
                }
                DematerialisationManager manager = DematerialisationRules.InstancierDRMDematManager(paramEntrFisc.PortailDematDRM, entrFisc.StatutDeclarant, false);
                if (manager != null && (estINAO ? manager.EstGestionCodeINAO : manager.EstGereLibelleCiel()))
                {
                    resultat.Value = true;
                    break;
                }
            }
            return resultat;
        }
    }
}
