using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Fiche Déclassement/Replis".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDeclassementRepliService : IServiceBase
    {
        /// <summary>
        /// Ajout d’une fiche déclassement/replis.
        /// </summary>
        /// <param name="declassementRepli">fiche déclassement/replis à ajouter</param>
        /// <param name="vinAlcEntrantId">identifiant de résistance alcoolique d’entrée</param>
        /// <param name="vinAlcSortantId">identifiant de résistance alcoolique de sortie</param>
        /// <param name="exoComptaSocieNegociant">données de gestion de l’exercice de comptabilité matières en cours de saisie de la fiche déclassement</param>
        /// <param name="estProduitDeriveEnEntree">paramètre pour savoir si le produit d'entrée de la fiche est un produit dérivé</param>
        /// <param name="detailEntrantId">identifiant du détail de la fiche en mode entrant</param>
        /// <param name="detailSortantId">identifiant du détail de la fiche en mode entrant</param>
        /// <param name="mvtStockId">identifiant du mouvement de stock généré par l’enregistrement de la fiche</param>
        /// <param name="nrPiece">numéro de la pièce générée par l’enregistrement de la fiche</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        void Ajouter(DeclassementRepli declassementRepli, Guid vinAlcEntrantId, Guid vinAlcSortantId, ExoComptaMat exoComptaSocieNegociant, bool estProduitDeriveEnEntree, out Guid detailEntrantId, out Guid detailSortantId, out Guid mvtStockId, out int nrPiece, out BusinessResult gestionErreurs);

        /// <summary>
        /// Chargement de la fiche déclassement/replis selon son identifiant.
        /// </summary>
        /// <param name="declassementRepliId">identifiant de la fiche déclassement/replis</param>
        /// <param name="gestionErreur">gestion des erreurs</param>
        [OperationContract]
        DeclassementRepli ChargerParId(Guid declassementRepliId, out BusinessResult gestionErreur);

        /// <summary>
        /// Suppression d’une fiche déclassement/repli.
        /// </summary>
        /// <param name="declassementRepliId">identifiant de la fiche déclassement/replis à supprimer</param>
        /// <param name="declassementRepliEntrantDetailId">identifiant de la partie entrant du détail de la fiche à supprimer</param>
        /// <param name="declassementRepliSortantDetailId">identifiant de la partie sortant du détail de la fiche à supprimer</param>
        /// <param name="gestionErreur">gestion des erreurs</param>
        [OperationContract]
        void SupprimerParId(Guid declassementRepliId, Guid declassementRepliEntrantDetailId, Guid declassementRepliSortantDetailId, out BusinessResult gestionErreur);

        /// <summary>
        /// Modification tout ou partie d’une fiche déclassement/repli validée.
        /// </summary>
        /// <param name="declassementRepli">fiche devant être modifiées</param>
        /// <param name="vinAlcEntrantId">identifiant de résistance alcoolique d’entrée</param>
        /// <param name="vinAlcSortantId">identifiant de résistance alcoolique de sortie</param>
        /// <param name="exoComptaSocieNegociant">données de gestion de l’exercice de comptabilité matières en cours de saisie de la fiche déclassement</param>
        /// <param name="mvtComptaMatId">identifiant de l’écriture de comptabilité matières à mettre à jour </param>
        /// <param name="gestionErreurs">gestions des erreurs</param>
        [OperationContract]
        void Modifier(DeclassementRepli declassementRepli, Guid vinAlcEntrantId, Guid vinAlcSortantId, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId, out BusinessResult gestionErreurs);
    }
}
