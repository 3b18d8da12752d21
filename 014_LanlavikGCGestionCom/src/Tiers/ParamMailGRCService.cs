using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Implémentation du service de paramétrage des mails CRM
    /// </summary>
    public class ParamMailGRCService : IParamMailGRCService
	{
        /// <summary>
        /// Méthode du service IParamMailGRCService.ChargerParamMailGRC()
        /// <see cref="IParamMailGRCService.ChargerParamMailGRC()"/>
        /// </summary>
		public BusinessResult<ParamMailGRC> ChargerParamMailGRC()
		{
			return ParamMailGRCDAL.ChargerParamMailGRC();
		}

        /// <summary>
        /// Méthode du service IParamMailGRCService.SauverParamMailGRC(ParamMailGRC paramMailGRC)
        /// <see cref="IParamMailGRCService.SauverParamMailGRC(ParamMailGRC)"/>
        /// </summary>
        public BusinessResult SauverParamMailGRC(ParamMailGRC paramMailGRC)
	    {
            return ParamMailGRCDAL.SauverParamMailGRC(paramMailGRC);
		}
    }
}
