/*
 * Loads the till coin and note settings for one currency code, with the DAL reporting errors into
 * a new out result.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class ParamCaisseMonnaieService : ServiceBase, IParamCaisseMonnaieService
    {
        /// <inheritdoc />
        public TPVParamCaisseMonnaie ChargerTPVParamCaisseMonnaie(String devise, out BusinessResult br)
        {
            br = new BusinessResult();
            return DAL.ParamCaisseMonnaieDAL.ChargerTPVParamCaisseMonnaie(devise, br);
        }
    }
}
