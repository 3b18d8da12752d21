/*
 * Supplies a string-keyed lookup of Prestation entities. LoadEntities loads the full list and
 * looks for a Recoltant fiscal entity whose parameters enable dematerialised DRM on CoviMed. It
 * then trims the list according to the entity's ModeSaisieTravailFacon. If any service check fails
 * along the way, the list is returned as loaded, without filtering. KeyToEntity fetches one
 * element by key, and ViewToText displays its Libelle.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.Stock.Lookup
{
    public class PrestationLookupModule : UICustomLookupModule<PrestationLookupModule, Prestation, string, PrestationLookupFilter>
    {
        protected override IEnumerable<Prestation> LoadEntities()
        {
            BusinessResult result;
            var list = InstanceFor<PrestationUIService>(DefaultDescription).DonnerListe(out result).ToList();
            // If loading fails, whatever list came back is returned as is.
            if (!CheckBusinessResult(result))
            {
                return list;
            }

            BusinessResult<IEnumerable<EntrFisc>> resEntrFisc = InstanceFor<EntrFiscUIService>(DefaultDescription).DonnerListeVisible();
            if (!CheckBusinessResult(resEntrFisc))
                return list;
            var estDemat = false;
            // The loop stops at the first Recoltant entity whose parameters have dematerialised
            // DRM on CoviMed. Entities without a parameter id are skipped without a service call.
            foreach (EntrFisc entr in resEntrFisc.Value)
            {
                if (entr.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Recoltant && !GuidHelper.IsNullOrEmpty(entr.ParamEntrFiscId))
                {
                    BusinessResult<ParamEntrFisc> resParam = InstanceFor<ParamEntrFiscUIService>(DefaultDescription).DonnerElement(entr.ParamEntrFiscId.Value);
                    // A failed parameter lookup abandons filtering and returns the full list.
                    if (!CheckBusinessResult(resParam))
                        return list;
                    if (resParam.Value.EstDematDRM && resParam.Value.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.CoviMed)
                    {
                        estDemat = true;
                        break;
                    }
                }
            }

            // Ids are compared ignoring case. The item is found before the switch so both modes
            // below can use it.
            var prestationPresRec = list.FirstOrDefault(p =>  string.Equals(p.Id, StockCst.TypePrestation.ReintegrationCooperative, System.StringComparison.OrdinalIgnoreCase));

            // Modes not listed here leave the list unfiltered.
            switch (Params.Entity.ModeSaisieTravailFacon)
            {
                case ModeSaisieTravailFaconEnum.Seul:
                    // In Seul mode the third-party prestation is hidden unless dematerialisation
                    // was found, and the reintegration type is always removed.
                    if (!estDemat)
                    {
                        var prestationTiers = list.FirstOrDefault(p => string.Equals(p.Id, StockCst.TypePrestation.PrestationTiers, System.StringComparison.OrdinalIgnoreCase));
                        if (prestationTiers != null)
                            list.Remove(prestationTiers);
                    }
                    if (prestationPresRec != null)
                        list.Remove(prestationPresRec);
                    break;
                case ModeSaisieTravailFaconEnum.PassagePresRec:
                    // The list ends up holding only the reintegration type; if it was not loaded,
                    // it ends up empty.
                    list.Clear();
                    if (prestationPresRec != null)
                        list.Add(prestationPresRec);
                    break;
            }
            return list;
        }

        protected override Prestation KeyToEntity(string key)
        {
            BusinessResult result;
            var entity = InstanceFor<PrestationUIService>(DefaultDescription).DonnerElement(key, out result);
            // A failure is raised here, unlike in LoadEntities, which falls back to the unfiltered
            // list.
            ThrowBusinessResult(result);
            return entity;
        }

        protected override string ViewToText(EntityViewBase<Prestation> view)
        {
            return view.Entity.Libelle;
        }
    }
}
