using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Interface du service permettant d'accéder à des informations depuis un Prestashop
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPrestashopService : IServiceBase
    {
        /// <summary>
        /// Actualise le statut des réceptions depuis Prestashop
        /// </summary>
        /// <returns>Si true alors il faut afficher l'alerte dans la page d'accueil</returns>
        [OperationContract]
        BusinessResult<bool> ActualiserStatutReceptionsPrestashop(Connecteur connecteur, bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande);
    }
}
