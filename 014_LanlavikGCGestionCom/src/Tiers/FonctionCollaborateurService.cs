/*
 * Reads and saves collaborator functions through FonctionCollaborateurDAL. Loading by id makes one
 * DAL call per id and stops at the first failure. The settings duplication path loads the existing
 * functions and lets DuplicationParametragesRules drop or recode the incoming entries against
 * them. It then saves the resulting list as additions only and returns the id map produced by the
 * rules.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common.CommonDAL;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Entities.Tiers.Const;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom.Utilitaires;
namespace Lanlavik.GC.GestionCom.Tiers
{
    public class FonctionCollaborateurService : ServiceBase,IFonctionCollaborateurService
    {
        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Charger la liste des fonctions collaborateur.
        /// </summary>
        public BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerFonctionsCollaborateur()
        {
            return FonctionCollaborateurDAL.ChargerFonctionsCollaborateur();
        }

        /// <summary>
        /// Charger la liste des fonctions collaborateur à partir d'une liste d'Id
        /// </summary>
        /// <param name="listeId">Liste d'id associée</param>
        public BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerListeFonctionsCollaborateurParId(
            List<Guid> listeId)
        {
            // Value stays unset when any id fails, since the method returns before assigning the
            // list; an empty id list gives an empty list.
            BusinessResult<IEnumerable<FonctionCollaborateur>> result = new BusinessResult<IEnumerable<FonctionCollaborateur>>();
            var listeFonctionCollaborateur = new List<FonctionCollaborateur>();
            // Ids are handled in order and each yields one function, so duplicate ids give
            // duplicate entries.
            foreach (var idFonctionCollaborateur in listeId)
            {
                var brListeCodeAssocie = FonctionCollaborateurDAL.ChargerFonctionsCollaborateurParId(idFonctionCollaborateur);
                result.Merge(brListeCodeAssocie);
                if (!result.IsSuccess)
                {
                    return result;
                }
                listeFonctionCollaborateur.Add(brListeCodeAssocie.Value);
            }
            result.Value = listeFonctionCollaborateur;
            return result;
        }
        #endregion

        #region Méthodes Internes

        internal BusinessResult<Dictionary<Guid, Guid>> SauverListeFonctionsCollaborateursPourDuplicationParametrage(List<FonctionCollaborateur> liste)
        {
            var result = new BusinessResult<Dictionary<Guid, Guid>>();
            // Starts as an empty dictionary, so callers get a non-null map when the rules return
            // none.
            result.Value = new Dictionary<Guid, Guid>();
            // Charger la liste des fonctions collaborateurs existants.
            var brFonctionCollaborateurExistants = ChargerFonctionsCollaborateur();
            result.Merge(brFonctionCollaborateurExistants);
            // A failed load stops before any save and returns the empty map.
            if (!result.IsSuccess) {
                return result;
            }
            var listeFonctionCollaborateurExistants = brFonctionCollaborateurExistants.Value.ToList();

            //Traitement de la liste de fonction collaborateur
            Dictionary<Guid, Guid> dicoIdDuplique;
            // The rules compare the incoming list with the existing functions and return the list
            // to save, plus a Guid-to-Guid map through the out parameter.
            var listeFonctionCollaborateur = DuplicationParametragesRules.SupprimerOuRecodierElementsListe(liste, listeFonctionCollaborateurExistants, out dicoIdDuplique);
            if (dicoIdDuplique != null)
            {
                result.Value = dicoIdDuplique;
            }
            // Sauvegarde en base de données.
            result.Merge(EnregistrerFonctionsCollaborateur(listeFonctionCollaborateur, new List<FonctionCollaborateur>(), new List<Guid>()));
            return result;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Enregistrer les fonctions collaborateurs.
        /// </summary>
        /// <param name="fonctionsAjoutees"> La liste des fonctions collaborateur a ajouter.</param>
        /// <param name="fonctionsModifiees">La liste des fonctions modifiées a sauvegarder.</param>
        /// <param name="idsFonctionsSupprimees">La liste des fonctions collaborateur a supprimer.</param>
        public BusinessResult EnregistrerFonctionsCollaborateur(IEnumerable<FonctionCollaborateur> fonctionsAjoutees, IEnumerable<FonctionCollaborateur> fonctionsModifiees, IEnumerable<Guid> idsFonctionsSupprimees)
        {
            // Additions, modifications and deletions are handed to the DAL in a single call.
            return FonctionCollaborateurDAL.EnregistrerFonctionsCollaborateur(fonctionsAjoutees, fonctionsModifiees, idsFonctionsSupprimees);
        }

        #endregion

        #endregion
    }
 
}
