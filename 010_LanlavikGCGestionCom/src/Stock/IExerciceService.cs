using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services exposés en SOAP permettant de travailler avec les exercices.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExerciceService : IServiceBase
    {
        /// <summary>
        /// Donner l'exercice courant à la date du jour.
        /// </summary>
        /// <param name="societeId">Id de la société.</param>
        /// <param name="br">Résultat de l'exécution de la fonction.</param>
        /// <returns>Soit l'exercice ouvert à la date du jour, soit le dernier exercice de la période d'exercice courante.</returns>
        [OperationContract]
        Exercice DonnerExerciceCourant(Guid societeId, out BusinessResult br);

        /// <summary>
        /// Donner l'exercice comptable précédent d'une période d'exercice actuelle.
        /// </summary>
        /// <param name="exercice">Exercice dont on veut récuperer l'exercice précédent. C'est une année de fin d'exercice.</param>
        /// <param name="br">Résultat de l'exécution de la fonction.</param>
        /// <returns>L'exercice précédent si un exercice précédent existe.</returns>
        [OperationContract]
        Exercice DonnerExercicePrecedent(Exercice exercice, out BusinessResult br);

        /// <summary>
        /// Donner l'exercice comptable suivant d'une période d'exercice actuelle.
        /// </summary>
        /// <param name="date">Date dans l'exercice.</param>
        /// <param name="societeId">Identifiant de Société.</param>
        /// <param name="br">Résultat de l'exécution de la fonction.</param>
        /// <returns>L'exercice suivant si un exercice suivant existe.</returns>
        [OperationContract]
        Exercice DonnerExerciceSuivantDate(DateTime date, Guid societeId, out BusinessResult br);
    }
}
