using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de la gestion mail GRC de la TPV
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamMailGRCTPVService : IServiceBase
    {
        #region Methods

        #region Sauvegarde

        /// <summary>
        /// Méthode permettant la sauvegarde du paramétrage du mail GRC
        /// </summary>
        /// <param name="paramMailGRCTPV">le paramétrage du mail GRC à sauvegarder</param>
        [OperationContract]
        BusinessResult Sauver(ParamMailGRCTPV paramMailGRCTPV);
        #endregion

        #region Chargement

        /// <summary>
        /// Méthode permettant de charger le paramétrage du mail GRC de la TPV
        /// </summary>
        /// <returns>le paramétrage du mail GRC de la TPV</returns>
        [OperationContract]
        BusinessResult<ParamMailGRCTPV> Charger();
        #endregion

        #endregion
    }
}
