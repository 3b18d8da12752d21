using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Stock.EntitiesInternals;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Serialization;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// <para>Classe de type Service associée à l'entité : EMPLACEMENT</para>
    /// </summary>
    public class EmplacementService : Lanlavik.ServiceModel.ServiceBase, IEmplacementService
    {
        #region Public

        /// <summary>
        /// Charger l'arborescence des Emplacements d'un dépot
        /// </summary> 
        /// <param name="DepotId">Identifiant du Dépot</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>Liste des Emplacements</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public List<Emplacement> ChargerLstEmplacementsParDepot(System.Guid DepotId, out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // A filter holding only DepotId limits the load to that warehouse's locations; the
            // other filter fields stay at their defaults.
            return EmplacementDAL.ChargerLstEmplacement(new EmplacementFiltre { DepotId = DepotId }, gestionErreurs);
        }

        /// <summary>
        /// Charger la liste des Emplacements
        /// </summary> 
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>Liste des Emplacements</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public List<Emplacement> ChargerLstEmplacement(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // A null filter loads every storage location, whatever the warehouse.
            return EmplacementDAL.ChargerLstEmplacement(null, gestionErreurs);
        }


        /// <summary>
        /// Chargement d'un Emplacement
        /// </summary> 
        /// <param name="emplacementId">Identifiant de l'Emplacement</param>
        /// <returns>Objet métier Emplacement</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public BusinessResult<Emplacement> ChargerEmplacementParId(System.Guid emplacementId)
        {
            // The DAL returns its own BusinessResult holding both the location and any errors, so
            // nothing is added here.
            return EmplacementDAL.ChargerEmplacementParId(emplacementId);
        }

        /// <summary>
        /// Sauvegarder une liste d'emplacements
        /// </summary>
        /// <param name="listeEmplacementASauver">Emplacements à sauvegarder</param>
        /// <param name="listeEmplacementsSupprimes">Emplacements à supprimer</param>
        /// <returns>Gestion d'erreurs</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public static BusinessResult SauverListeEmplacements(IList<Emplacement> listeEmplacementASauver, IList<Emplacement> listeEmplacementsSupprimes)
        {
            // Saves and deletes are passed together in one call, so both lists go through under
            // the transaction that the operation attribute requires.
            return EmplacementDAL.SauverListeEmplacements(listeEmplacementASauver, listeEmplacementsSupprimes);
        }

        /// <summary>
        /// Renvoi la liste des codes emplacements par défaut 
        /// (Quand la gestion des emplacements n'est pas active).
        /// </summary>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        /// <returns>Liste des emplacements par défaut</returns>
        [OperationBehavior(TransactionScopeRequired = true, ValidationMode = System.ServiceModel.ClientValidationMode.Manual)]
        public List<EmplacementDepotDefaut> ListeEmplacementParDefaut(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();
            // Gives the default location codes used when a warehouse does not manage storage
            // locations, so callers can still fill a location field.
            return EmplacementDAL.ListeEmplacementParDefaut(gestionErreurs);
        }
        #endregion

    }
}
