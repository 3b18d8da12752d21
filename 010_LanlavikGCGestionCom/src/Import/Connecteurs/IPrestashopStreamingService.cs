using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Correspond au service permettant de recuperer des infos depuis un contrat prestashop.
    /// Il s'agit d'un 'streaming service' (stream montant ou descendant)
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPrestashopStreamingService : IServiceBase
    {
        /// <summary>
        /// Sauvegarder l'image d'un produit prestashop
        /// </summary>
        /// <returns>Un objet de la classe PrestashopStreamResponse qui contient un flux montant à destination du client invoquant le service</returns>
        [OperationContract]
        PrestashopStreamResponse SauverImageProduitPrestashop(PrestashopStreamParameters parametres);
    }
}
