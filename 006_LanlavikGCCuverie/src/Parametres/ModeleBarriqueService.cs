using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Barrel model service. Unlike equipment, saving runs no duplicate or business control and
    /// opens no session.
    /// </summary>
    public class ModeleBarriqueService : Lanlavik.ServiceModel.ServiceBase, IModeleBarriqueService
    {
        /// <summary>
        /// Récupère la liste de tous les modèles de barrique de cuverie.
        /// </summary>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des modèles de barrique de cuverie</returns>
        public List<ModeleBarrique> ChargerModelesBarriques(out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger les entités
            br = new BusinessResult();

            // The returned list comes straight from the DAL. Failures are reported in br.
            return ModeleBarriqueDAL.ChargerModelesBarriques(br);
        }

        /// <summary>
        /// Récupère la liste des modèles de barrique de cuverie correspondant au filtre.
        /// </summary>
        /// <param name="filtre">Filtre pour la recherche de modèles de barrique.</param>
        /// <param name="br">Data access session</param>
        /// <returns>Liste des modèles de barrique de cuverie filtrés</returns>
        public List<ModeleBarrique> ChargerModelesBarriquesAvecFiltre(ModeleBarriqueLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();

            // The filter is passed through unchanged. Its meaning is defined by the DAL.
            return ModeleBarriqueDAL.ChargerModelesBarriquesAvecFiltre(filtre, br);
        }

        /// <summary>
        /// Charge le modèle à partir de son Id
        /// </summary>
        /// <param name="modeleBarriqueId">Id du modèle à charger.</param>
        /// <param name="br">Data access session</param>
        /// <returns>ModeleBarrique si trouvé dans la BD, null sinon</returns>
        public ModeleBarrique ChargerModeleBarriqueParId(Guid modeleBarriqueId, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour charger l'entité
            br = new BusinessResult();

            // Appel de la méthode charger modèle barrique par Id
            return ModeleBarriqueDAL.ChargerModeleBarriqueParId(modeleBarriqueId, br);
        }

        /// <summary>
        /// Enregistre les informations d'un modèle de barrique dans la base de données. Si le modèle de barrique n'existe pas encore, un nouveau enregistrement est inséré.
        /// </summary>
        /// <param name="modeleBarrique">ModeleBarrique à enregistrer.</param>
        /// <param name="br">Data access session</param>
        public void SauverModeleBarrique(ModeleBarrique modeleBarrique, out BusinessResult br)
        {
            // Création d'un BR propre à la fonction pour sauver l'entité
            br = new BusinessResult();

            // Modification ModeleBarrique 
            if (!ModeleBarriqueDAL.ModifierModeleBarrique(modeleBarrique, br) && br.IsSuccess)
            {
                // Ajout ModeleBarrique 
                ModeleBarriqueDAL.AjouterModeleBarrique(modeleBarrique, br);
            }
        }

        /// <summary>
        /// Supprime un modèle de barrique dans la base de données.
        /// </summary>
        /// <param name="modeleBarriqueId">Id du modèle à supprimer.</param>
        /// <param name="br">Data access session</param>
        public void SupprimerModeleBarriqueParId(Guid modeleBarriqueId, out BusinessResult br)
        {
            br = new BusinessResult();
            // Deletion runs no prior control. Any refusal comes back from the DAL in br.
            ModeleBarriqueDAL.SupprimerModeleBarriqueParId(modeleBarriqueId, br);
        }
    }
}
