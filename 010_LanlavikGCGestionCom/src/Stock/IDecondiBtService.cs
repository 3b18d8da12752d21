using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Fiches Décondition BT".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDecondiBtService : IServiceBase
    {
        /// <summary>
        /// Ajout d’une fiche Décondi BT.
        /// </summary>
        /// <param name="decondiBt">fiche décondi BT à ajouter</param>
        /// <param name="exoComptaSocieNegociant">données de gestion de l’exercice de comptabilité matières en cours de saisie de la fiche décondi BT</param>
        /// <param name="nrPiece">numéro de la pièce générée par l’enregistrement de la fiche</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        void Ajouter(DecondiBt decondiBt, ExoComptaMat exoComptaSocieNegociant, out int nrPiece, out BusinessResult gestionErreurs);

        /// <summary>
        /// Modification d’une fiche décondi BT validée.
        /// </summary>
        /// <param name="decondiBt">fiche décondi BT devant être modifiée</param>
        /// <param name="exoComptaSocieNegociant">données de gestion de l’exercice de comptabilité matières en cours de saisie de la fiche décondi BT</param>
        /// <param name="mvtComptaMatId">identifiant du (des) mouvement(s) de comptabilité matières mis à jour à la suite de modification de la fiche</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        void Modifier(DecondiBt decondiBt, ExoComptaMat exoComptaSocieNegociant, out Guid mvtComptaMatId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Charger une fiche DecondiBt selon son identifiant.
        /// </summary>
        /// <param name="decondiBtId">Identifiant de la fiche DecondiBt à charger</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        [OperationContract]
        DecondiBt ChargerParId(Guid decondiBtId, out BusinessResult gestionErreurs);

        /// <summary>
        /// Suppression d’une fiche DecondiBt.
        /// </summary>
        /// <param name="decondiBtId">identifiant de la fiche DecondiBt à supprimer</param>
        /// <param name="gestionErreur">gestion des erreurs</param>
        [OperationContract]
        void SupprimerParId(Guid decondiBtId, out BusinessResult gestionErreur);
    }
}
