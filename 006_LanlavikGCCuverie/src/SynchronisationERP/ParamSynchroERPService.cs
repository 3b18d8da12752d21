using System;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public class ParamSynchroERPService : ServiceBase, IParamSynchroERPService
    {
        /// <summary>
        /// Chargement de l'enregistrement de paramétrage de la synchronisation avec un ERP
        /// </summary>
        public BusinessResult<ParamSynchro> ChargerParamSynchro()
        {
            return ParamSynchroERPDAL.ChargerParamSynchro();
        }

        /// <summary>
        /// Sauvegarde des paramétres de synchronisation.
        /// </summary>
        public BusinessResult SauverParamSynchro(ParamSynchro paramSynchro)
        {
            // Both methods hand off directly to ParamSynchroERPDAL without checking anything, so
            // the success flag and any errors in the returned result come only from the data
            // layer.
            return ParamSynchroERPDAL.SauverParamSynchro(paramSynchro);
        }
    }
}
