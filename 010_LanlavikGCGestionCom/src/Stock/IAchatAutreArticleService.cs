using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// WCF service contract for purchases of other articles into stock. Adding a purchase also
    /// creates a stock movement and a piece number, both returned as out parameters along with the
    /// purchase id. Adding and modifying both take the trading company's accounting year in
    /// exoComptaSocieNegociant. Errors come back through an out BusinessResult, so the returned ids
    /// and number are only meaningful when that result holds no error.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IAchatAutreArticleService : IServiceBase
    {
        /// <summary>
        /// Ajouter un achat d'autre articles
        /// </summary>
        /// <param name="achatAutreArticle">L'objet achat AA</param>
        /// <param name="exoComptaSocieNegociant">L'exercice comptable de la société de la société</param>
        /// <param name="achatAutreArticleId">Identifiant Technique de l'achat AA</param>
        /// <param name="mvtStockId">Identifiant Technique du mouvement de stock généré</param>
        /// <param name="nrPiece">Fonction > Nr de la pièce générée</param>
        /// <param name="gestionErreurs">Emplacement tampon d'erreurs</param>
        [OperationContract]
        void Ajouter(AchatAutreArticle achatAutreArticle, ExoComptaMat exoComptaSocieNegociant, out Guid achatAutreArticleId, out Guid mvtStockId, out Int32 nrPiece, out BusinessResult gestionErreurs);

        /// <summary>
        /// Modifier un achat autre article
        /// </summary>
        /// <param name="achatAutreArticle">L'objet achat AA après modification</param>
        /// <param name="exoComptaSocieNegociant">L'exercice comptable de la société de la société</param>
        /// <param name="gestionErreurs">Emplacement tampon d'erreurs</param>
        [OperationContract]
        void Modifier(AchatAutreArticle achatAutreArticle, ExoComptaMat exoComptaSocieNegociant, out BusinessResult gestionErreurs);

        /// <summary>
        /// Charger un achat autre article par rapport à son identifiant technique
        /// </summary>
        /// <param name="achatAutreArticleId">Identifiant Technique de l'achat AA</param>
        /// <param name="gestionErreurs">Emplacement tampon d'erreurs</param>
        [OperationContract]
        AchatAutreArticle ChargerParId(Guid achatAutreArticleId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Supprimer un mouvement d'autre article en entrée (achat AA)
        /// </summary>
        /// <param name="achatAutreArticleId">Identifiant Technique de l'achat AA</param>
        /// <param name="gestionErreur">Emplacement tampon d'erreurs</param>
        [OperationContract]
        void SupprimerParId(Guid achatAutreArticleId, out BusinessResult gestionErreur);

        /// <summary>
        /// Récupère les paramètres visuels sur l'article echange c'está dire : dernier fournisseur ayant vendu ce produit ainsi que la Quantité
        /// </summary>
        /// <param name="produitId">Identifiant technique du produit</param>
        /// <param name="dernierFournisseurId">OUT > Dernier fournisseur ayant vendu ce produit ainsi que la</param>
        /// <param name="gestionErreur">Emplacement tampon d'erreurs</param>
        [OperationContract]
        void RecupererParamVisuel(Guid produitId, out Guid? dernierFournisseurId, out BusinessResult gestionErreur);
    }
}
