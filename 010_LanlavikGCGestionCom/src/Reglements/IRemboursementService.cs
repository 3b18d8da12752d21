#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

#endregion

namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Service relatif au remboursements en espèce.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IRemboursementService : IServiceBase
    {
        /// <summary>
        /// Fonction qui ajoute une liste de remboursement.
        /// </summary>
        /// <param name="remboursements">La liste des remboursements à ajouter.</param>
        /// <param name="siteId">L'identifiant du site.</param>
        /// <returns>Un BusinessResult pour déterminer si la procédure s'est bien déroulée.</returns>
        [OperationContract]
        BusinessResult AjouterListe(List<Remboursement> remboursements, Guid siteId);

        /// <summary>
        /// Vérifier s'il exite des remboursements en espèce en attente d'intégration en comptabilté générale
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExisteRemboursementNonComptabilise(DateTime dtDebutExercice, DateTime dtFinExercice, Guid entrepriseFacturanteId);
    }
}
