using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Contact du service de creation des flux CodeOnLine
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICodeOnLineService : IServiceBase
    {
        /// <summary>
        /// Sauvegarde les paramètres du parteneraire CodeOnLine dans la base générale
        /// </summary>
        [OperationContract]
        BusinessResult SauverCodeOnLine(CodeOnLine codeOnLine);

        /// <summary>
        /// Retourne les paramètres du partenaire CodeOnLine de la base générale
        /// </summary>
        [OperationContract]
        BusinessResult<CodeOnLine> ChargerCodeOnLine();

        /// <summary>
        /// Retourne la liste des formats contenant de la table ProdFormatContenantCOL
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<CodeOnLineFormatContenant>> ChargerFormatContenant();

        /// <summary>
        /// Retourne la liste des produit intégrant les filtres utilisateur.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<Guid>> ChargerListeProduit();

        /// <summary>
        /// Reçoit une liste d'article à filtrer compare au paremetrage des filtres utilisateurs
        /// </summary>
        /// <returns>Liste des articles restants</returns>
        [OperationContract]
        BusinessResult<IEnumerable<Guid>> FiltrerListeProduit(IEnumerable<Guid> listeProduitId);

        /// <summary>
        /// Controle si un filtre articles est utilisé dans les paramètres de l'intégration CodeOnLine
        /// </summary>
        /// <returns>
        /// Retourne trus si le filtre est utilisé
        /// </returns>
        [OperationContract]
        BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle);
        /// <summary>
        /// Donne la liste des produits Code OnLine à partir de listes des produits
        /// </summary>
        [OperationContract]
        BusinessResult<ProduitsCodeOnLineEnvoi> DonnerListeProduitCodeOnlineParListeProduitId(List<Guid> listeProduitId);
    }
}
