using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP correspondant à la fonctionnalité "Fabrication".
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFabricationService : IServiceBase
    {
        /// <summary>
        /// Virions une fabrication depuis la liste des fabrication.
        /// </summary>
        /// <remarks>
        /// Dans le choix d'une fabrication depuis la liste des fabrications, nous n'envoyons que quelques champs.
        /// Pour construire un objet complet dans le service, il faudrait plus de calcul pour rechercher des infos
        /// concernant des ids non présents dans cette liste.
        /// </remarks>
        /// <param name="gestionErreurs">
        /// Résultat de l'exécution de la fonction.
        /// </param>
        [OperationContract]
        List<FabricationListe> ChargerFabricationListe(out BusinessResult gestionErreurs);

        /// <summary>
        /// Charger une fabrication mais sans renseigner la date de dernière actualisation. Cela sert dans l'exécut,ion de GescomMatCompta.
        /// </summary>
        /// <remarks>
        /// Ceci se produit dans la validation d'une fabrication pour générer certaines datas en comptabilité matière.
        /// La date de dernière actualisation n'est pas une information fonctionnelle pour le comptabiliser.
        /// </remarks>
        /// <param name="idACharger">Variables contenant l'Id a charger.</param>
        /// <param name="gestionErreurs">Résultat de l'exécution de la fonction.</param>
        [OperationContract]
        Fabrication ChargerParId(Guid idACharger, out BusinessResult gestionErreurs);

        /// <summary>
        /// Sauvegarder une fabrication dans la base.
        /// </summary>
        /// <param name="fabrication">Fabrication à sauvegarder.</param>
        /// <param name="exoComptaSocieNegociant">Données de gestion de l'exercice de comptabilité matière en cours de saisie de la fabrication</param>
        /// <param name="estLogicielViticole">Paramètre permettant savoir si le logiciel viticole est déjà installé.</param>
        /// <param name="NrPiece">Variable permettant de récuperer le numéro de pièce en cours.</param>
        /// <param name="gestionErreurs">Résultat de l'exécution de la fonction.</param>
        [OperationContract]
        void Sauver(Fabrication fabrication, ExoComptaMat exoComptaSocieNegociant, bool estLogicielViticole, out int NrPiece, out BusinessResult gestionErreurs);

        /// <summary>
        /// Supprimer une fabrication.
        /// </summary>
        /// <param name="fabricationId">Id de la fabrication à supprimer.</param>
        /// <param name="gestionErreurs">Résultat de l'exécution de la fonction.</param>
        [OperationContract]
        void SupprimerParId(Guid fabricationId, out BusinessResult gestionErreurs);
    }
}
