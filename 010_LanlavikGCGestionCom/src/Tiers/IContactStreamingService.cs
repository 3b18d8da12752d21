using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de gestion des contacts
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IContactStreamingService : IServiceBase
    {
        /// <summary>
        /// Méthode pour sauvegarder la liste des contacts
        /// </summary>
        /// <param name="parametre">ContactsTiersSauverStreamParameters</param>
        /// <returns></returns>
        [OperationContract]
        ContactsTiersSauverResponse SauverContactsStreaming(ContactsTiersSauverStreamParameters parametre);

        /// <summary>
        /// Méthode pour charger la liste des contacts d'un tiers
        /// </summary>
        /// <param name="parametre">ContactsTiersChargerParameters</param>
        /// <returns></returns>
        [OperationContract]
        ContactsTiersChargerStreamResponse ChargerContactsStreaming(ContactsTiersChargerParameters parametre);
    }
}
