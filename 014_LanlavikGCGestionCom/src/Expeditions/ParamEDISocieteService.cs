/*
 * Delegates company EDI settings to ParamEDISocieteDAL: loading one or all settings, saving by
 * update then insert, and incrementing and returning a CIP counter. Every outcome reaches the
 * caller through a BusinessResult.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.RGIterationCst;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ParamEDISocieteService : ServiceBase, IParamEDISocieteService
    {
        public BusinessResult<ParamEDISociete> ChargerEDISociete(Guid societeId)
        {
            return ParamEDISocieteDAL.ChargerEDISociete(societeId);
        }

        public List<ParamEDISociete> ChargerListeEDISociete(out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamEDISocieteDAL.ChargerListeEDISociete(br);
        }

        public BusinessResult SauverEDISociete(ParamEDISociete paramEDI)
        {
            BusinessResult result = new BusinessResult();
            // The update is tried first; a failed call returns at once with the merged result.
            BusinessResult<bool> resultModif = ParamEDISocieteDAL.ModifierParamEDISociete(paramEDI);
            result.Merge(resultModif);
            if (!result.IsSuccess)
                return result;
            // A successful update whose Value is false falls back to the add, and the returned
            // result is then the add's alone, replacing the merged update result.
            if (!resultModif.Value)
                result = ParamEDISocieteDAL.AjouterParamEDISociete(paramEDI);
            return result;
        }

        public string IncrementerEtRenvoyerCompteurCIP(System.Guid societeId, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamEDISocieteDAL.IncrementerEtRenvoyerCompteurCIP(societeId, br);
        }

    }
}
