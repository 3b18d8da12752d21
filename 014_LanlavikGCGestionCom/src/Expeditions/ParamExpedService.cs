/*
 * Loads the shipping parameters and answers, for each printout or label kind, whether a form code
 * is in use by it. Every method creates its own BusinessResult, passes it to the matching
 * ParamExpedDAL call and returns that call's value unchanged. Callers therefore check br alongside
 * the returned object or bool.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.ServiceModel;
using static Lanlavik.GC.Common.RGIterationCst;


namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ParamExpedService : ServiceBase, IParamExpedService
    {
        /// <summary>
        /// Any load error is reported only through br; the returned ParamExped is whatever the DAL
        /// yields.
        /// </summary>
        public ParamExped Charger(out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.ChargeParamExped(br);
        }

        #region EstUtiliserForme
        /// <summary>
        /// codeForme is passed as given, with no null or empty check here; the same holds for every
        /// check below.
        /// </summary>
        public bool EstUtiliserFormeBordereauExpedition(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormeBordereauExpedition(codeForme, br);
        }

        public bool EstUtiliserFormePropositionColisage(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormePropositionColisage(codeForme, br);
        }

        public bool EstUtiliserFormePreparationProduit(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormePreparationProduits(codeForme, br);
        }

        public bool EstUtiliserFormeAvisExpedition(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormeAvisExpedition(codeForme, br);
        }

        public bool EstUtiliserFormeEtiquetteColis(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormeEtiquetteColis(codeForme, br);
        }

        public bool EstUtiliserFormeEtiquettePalette(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormeEtiquettePalette(codeForme, br);
        }

        public bool EstUtiliserFormeEtiquetteArticle(string codeForme, out BusinessResult br)
        {
            br = new BusinessResult();
            return ParamExpedDAL.EstUtiliserFormeEtiquetteArticle(codeForme, br);
        }
        #endregion EstUtiliserForme

    }

}
