using System;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Services;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.BusinessRules;
using Lanlavik.GC.GestionCom.BusinessRules;
using Lanlavik.GC.Common.BusinessRule;
using System.Linq.Expressions;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.GRC.DAL;


namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Service de Paramètres des Courriers Mailings.
    /// </summary>
    public class ParamCourrierMailingService : ServiceBase, IParamCourrierMailingService
    {

        #region Public

        /// <summary>
        /// Méthode de chargement Paramètres des Courriers Mailings dans la base de données.
        /// </summary>
        public BusinessResult<ParamCourrierMailing> ChargerParamCourrierMailingService()
        {
            // Passes straight through to the DAL; any errors come back inside the BusinessResult.
            return CourrierMailingDAL.ChargerParametreCourrierMailing();
        }

        /// <summary>
        /// Méthode de sauvegarde dans la base de données des Paramètres des Courriers Mailings dans la base de données.
        /// </summary>
        public BusinessResult SauverParamCourrierMailing(ParamCourrierMailing param)
        {
            // Saves through the DAL with no checks at this level.
            return CourrierMailingDAL.SauverParametreCourrierMailing(param);
        }

        #endregion

    }
}
