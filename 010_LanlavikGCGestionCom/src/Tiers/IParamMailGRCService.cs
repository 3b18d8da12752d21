using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service mail GRC
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamMailGRCService
    {
        /// <summary>
        /// Charge les informations mail GRC.
        /// </summary>
        /// <returns>Instance de <see cref="ParamMailGRC" />.</returns>
        [OperationContract]
        BusinessResult<ParamMailGRC> ChargerParamMailGRC();

        /// <summary>
        /// Sauvegarde les informations mail GRC.
        /// </summary>
        /// <param name="paramMailGRC">Informations mail GRC à sauvegarder.</param>
        [OperationContract]
        BusinessResult SauverParamMailGRC(ParamMailGRC paramMailGRC);
    }
}
