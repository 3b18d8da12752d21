// Missing from the first commit, written from its callers (part 005's regional settings and electronic-filing data provider):
// the service of IParamGenerauxComptaMatService. A warehouse's regional settings are read as the DALs and services beside read
// each of them (EntrFiscDAL, ParamDomaineService, ParamRegionService with the warehouse's details, ParamEntrFiscDAL); the
// regional settings are saved by RegulActivationDRMDematAlcoolService. No file shows the table of the portals' grouped INAO
// codes: chosen GCComptaMat.DrmDematCodeInaoRegroupement after the entity's properties (schema in 003
// src/SchemaGcComptaMat.DRMDemat.sql), read by INAO code for one portal type.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ParamGenerauxRegionauxService : Lanlavik.ServiceModel.ServiceBase, IParamGenerauxComptaMatService
    {
        public void ChargerParamGenerauxComptaMat(Guid entrFiscId, ref EntrFisc entrFisc, ref ParamDomaine paramDomaine, ref ParamRegion paramRegion,
            ref ParamEntrFisc paramEntrFisc, ref BusinessResult businessResult)
        {
            businessResult = businessResult ?? new BusinessResult();
            entrFisc = EntrFiscDAL.ChargerEntrFiscParId(entrFiscId, businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            BusinessResult brDomaine;
            paramDomaine = new ParamDomaineService().ChargerParamDomaine(out brDomaine);
            businessResult.Merge(brDomaine);
            if (!businessResult.IsSuccess || entrFisc == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(entrFisc.ParamRegionId))
            {
                BusinessResult brRegion;
                paramRegion = new ParamRegionService().ChargerParamRegionParId(entrFisc.ParamRegionId, entrFisc.Id, out brRegion);
                businessResult.Merge(brRegion);
                if (!businessResult.IsSuccess)
                {
                    return;
                }
            }
            paramEntrFisc = ParamEntrFiscDAL.ChargerParamEntrFiscParEntrFiscId(entrFisc.Id, businessResult);
        }

        /// <summary>
        /// The electronic DRM (the French customs' declaration) is switched on only for a French application and a saved warehouse
        /// that has a declarant status: no file shows the service's own checks, these are chosen from what the declaration needs.
        /// </summary>
        public BusinessResult ControlerActivationDRMDematerialisation(EntrFisc entrFisc, string paysAppli)
        {
            Requires.NotNull(entrFisc, "entrFisc");
            var resultat = new BusinessResult();
            if (!string.Equals(paysAppli, CommonCst.Pays.France, StringComparison.OrdinalIgnoreCase))
            {
                resultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, BusinessErrorResComptaMat.DRMDematerialisee.DematerialisationImpossible);
                return resultat;
            }
            EntrFisc entrFiscEnBase = EntrFiscDAL.ChargerEntrFiscParId(entrFisc.Id, resultat);
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            if (entrFiscEnBase == null)
            {
                resultat.AddError(BusinessErrorKindsComptaMat.EntrFisc.EntrFiscInexistant, BusinessErrorResComptaMat.EntrFisc.EntrFiscInexistant);
            }
            else if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Aucun)
            {
                resultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, BusinessErrorResComptaMat.DRMDematerialisee.DematerialisationImpossible);
            }
            return resultat;
        }

        public BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>> ChargerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat)
        {
            var resultat = new BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>> { Value = new Dictionary<string, DrmDematCodeInaoRegroupement>() };
            using (var session = new GCDataAccessSession(resultat, typeof(ParamGenerauxRegionauxService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT CodeInao, CodeInaoRegroupement FROM GCComptaMat.DrmDematCodeInaoRegroupement WHERE TypeDrmPortailDematId = @PORTAIL"))
                {
                    command.SetParam("PORTAIL", EnumHelper.GetDataValue(typeDRMPortailDemat));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            var regroupement = new DrmDematCodeInaoRegroupement { TypeDrmPortailDemat = typeDRMPortailDemat, CodeInao = lecteur.GetValue<string>("CodeInao"),
                                CodeInaoRegroupement = lecteur.GetValue<string>("CodeInaoRegroupement") };
                            resultat.Value[regroupement.CodeInao] = regroupement;
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
    }
}
