using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Measurement profile service. The only business rule is that labels must be unique.
    /// </summary>
    public class ProfilMesuresService : Lanlavik.ServiceModel.ServiceBase, IProfilMesuresService
    {
        /// <summary>
        /// Charger le profil de mesure à partir de son Id
        /// </summary>
        /// <param name="profilMesuresId">Id du profil de mesure à charger</param>
        /// <param name="br">Data access session</param>
        /// <returns>Profil de mesure si trouvé dans la BD, null sinon</returns>
        public ProfilMesures ChargerProfilMesuresParId(Guid profilMesuresId, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger l'entité
            br = new BusinessResult();

            // Appel de la méthode charger profilMesures par Id
            return ProfilMesuresDAL.ChargerProfilMesuresParId(profilMesuresId, br);
        }

        /// <summary>
        /// Récupère la liste de tous les profils de mesure de cuverie.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des profils de mesure de cuverie</returns>
        public List<ProfilMesures> ChargerProfilsMesures(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();
            // Full list of profiles from the DAL.
            return ProfilMesuresDAL.ChargerProfilsMesures(br);
        }

        /// <summary>
        /// Récupère la liste des profils de mesure de cuverie correspondant au filtre.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche de profils de mesure.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des profils de mesure de cuverie filtrés</returns>
        public List<ProfilMesures> ChargerProfilsMesuresAvecFiltre(ProfilMesuresLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            // The filter is passed through unchanged.
            return ProfilMesuresDAL.ChargerProfilsMesuresAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Enregistre les informations d'un profil de mesure dans la base de données. Si le profil de mesure n'existe pas encore, un nouveau enregistrement est inséré.
        /// </summary>
        /// <param name="profilMesures">ProfilMesures à enregistrer</param>
        /// <param name="br">Data access session</param>
        public void SauverProfilMesures(ProfilMesures profilMesures, out BusinessResult br)
        {
            //Création d'un BR propre à la fonction pour sauver l'entité
            br = new BusinessResult();

            // The update and the insert are committed together only if the session is completed.
            using (var session = new Lanlavik.GC.Common.GCDataAccessSession(br, typeof(ProfilMesuresService)))
            {
                this.Controler(profilMesures, br);
                // A duplicate label violation in br blocks the save.
                if (!br.IsSuccess)
                {
                    return;
                }

                // Modification profilMesures 
                var bExist = ProfilMesuresDAL.ModifierProfilMesures(profilMesures, br);
                // The update reports whether the profile existed. Insert only when it did not.
                if (!br.IsSuccess)
                {
                    return;
                }
                
                if (!bExist)
                {
                    // Ajout profilMesures 
                    ProfilMesuresDAL.AjouterProfilMesures(profilMesures, br);
                    if (!br.IsSuccess)
                    {
                        return;
                    }
                }

                // Reached only when every step succeeded.
                session.Complete();
            }
        }

        /// <summary>
        /// Supprime un profil de mesure dans la base de données.
        /// </summary>
        /// <param name="profilMesuresId">Id du profil de mesure à supprimer.</param>
        /// <param name="br">Data access session</param>
        public void SupprimerProfilMesuresParId(Guid profilMesuresId, out BusinessResult br)
        {
            br = new BusinessResult();
            // No control before deletion.
            ProfilMesuresDAL.SupprimerProfilMesuresParId(profilMesuresId, br);
        }

        /// <summary>
        /// Contrôle règles métiers du profil de mesure
        /// </summary>
        /// <param name="profilMesures">Profil de mesure à contrôler</param>
        /// <param name="br">BusinessResult recevant les erreurs du contrôle</param>
        private void Controler(ProfilMesures profilMesures, BusinessResult br)
        {
            // Unlike the other services, the violation goes straight into br, so br.IsSuccess in
            // the caller reflects it.
            var bLibelleExiste = ProfilMesuresDAL.ExisterLibelleProfilMesures(profilMesures, br);
            if (!br.IsSuccess)
            {
                return;
            }

            if (bLibelleExiste)
            {
                br.EntitiesRef[profilMesures].PropertiesRef["Libelle"].Violations.Add(Lanlavik.GC.Common.BusinessErrorKindsCommon.ErreursGeneriques.DonneeExisteDeja, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.LibelleExisteDeja, profilMesures.Libelle);
            }
        }

    }
}
