using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : Fonction de collaborateur
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFonctionCollaborateurService : IServiceBase
    {
        #region Chargement

        /// <summary>
        /// Méthode pour charger la liste des fonctions des collaborateurs
        /// </summary>
        /// <returns>La liste des FonctionsCollaborateur</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerFonctionsCollaborateur();

        /// <summary>
        /// Méthode pour charger la liste des fonctions par identifiant
        /// </summary>
        /// <param name="listeId">la liste des identifiants des Fonctions Collaborateurs</param>
        /// <returns>La liste des FonctionsCollaborateur</returns>
        [OperationContract]
        BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerListeFonctionsCollaborateurParId(List<Guid> listeId);

        #endregion Chargement

        #region Sauvegarde

        /// <summary>
        /// Méthode pour sauvegarder la liste de fonctions
        /// </summary>
        /// <param name="fonctionsAjoutees">la liste des fonctions à sauvegarder</param>
        /// <param name="fonctionsModifiees">la liste des fonctions à modifier</param>
        /// <param name="idsFonctionsSupprimees">la liste des Ids des fonctions à supprimer</param>
        [OperationContract]
        BusinessResult EnregistrerFonctionsCollaborateur(IEnumerable<FonctionCollaborateur> fonctionsAjoutees, IEnumerable<FonctionCollaborateur> fonctionsModifiees, IEnumerable<Guid> idsFonctionsSupprimees);

        #endregion Sauvegarde
    }
}
