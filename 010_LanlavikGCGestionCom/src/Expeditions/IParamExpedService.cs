using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contract for shipment settings. Each Est method reports whether a printout form code is in
    /// use, whatever the document type.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamExpedService : IServiceBase
    {
        /// <summary>
        /// Loads the shipment settings; it takes no key.
        /// </summary>
        [OperationContract]
        ParamExped Charger(out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme du bordereaud d'expédition est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormeBordereauExpedition(string codeForme, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme de l'avis d'expédition est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormeAvisExpedition(string codeForme, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme de la proposition de colisage est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormePropositionColisage(string codeForme, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme de la préparation de produits est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormePreparationProduit(string codeForme, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme de l'étiquette de colis est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormeEtiquetteColis(string codeForme, out BusinessResult br );

        /// <summary>
        /// Méthode permettant de charger si la forme de l'étiquette de palette est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormeEtiquettePalette(string codeForme, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de charger si la forme de l'étiquette d'article est utilisée quel que soit le type de document sélectionné.
        /// </summary>
        /// <param name="codeForme">Le code forme</param>
        /// <param name="br">erreurs éventuelles</param>
        /// <returns>True si utilisée, false sinon</returns>
        [OperationContract]
        bool EstUtiliserFormeEtiquetteArticle(string codeForme, out BusinessResult br);
    }
}
