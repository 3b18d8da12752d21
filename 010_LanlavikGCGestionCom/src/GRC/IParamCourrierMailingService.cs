using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Service d'accès aux données du paramétrage de mailing pour les courriers.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamCourrierMailingService : IServiceBase
    {
        /// <summary>
        /// Charger le paramétrage mailing pour les courriers.
        /// </summary>
        [OperationContract]
        BusinessResult<ParamCourrierMailing> ChargerParamCourrierMailingService();

        /// <summary>
        /// Sauvegarde le paramétrage mailing pour les courriers.
        /// </summary>
        [OperationContract]
        BusinessResult SauverParamCourrierMailing(ParamCourrierMailing param);
    }
}
