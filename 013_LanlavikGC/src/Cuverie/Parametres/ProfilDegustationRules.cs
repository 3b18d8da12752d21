using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.Data;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles métier s'appuyant sur l'entité ProfilDegustation
    /// </summary>
    public static class ProfilDegustationRules
    {
        /// <summary>
        /// Initialiser l'objet passé en paramètre
        /// </summary>
        /// <param name="profilDegustationAInitialiser">Profil de degustation à initialiser</param>
        public static void Initialiser(ProfilMesures profilDegustationAInitialiser)
        {
            // The null check runs before the shared initialisation, which repeats it.
            Requires.NotNull(profilDegustationAInitialiser, "profilDegustationAInitialiser");

            // Appel à la méthode parente...
            ProfilMesuresRules.Initialiser(profilDegustationAInitialiser);

            // Type 2 pour le profil de dégustation
            profilDegustationAInitialiser.TypeProfilMesuresId = TypeProfilMesuresEnum.ProfilDegustation;
        }

        /// <summary>
        /// Controler l'entité
        /// </summary>
        /// <param name="profilDegustationAInitialiser">Profil à controler</param>
        /// <returns>Les règles de gestion applicables</returns>
        public static BusinessResult Controler(ProfilMesures profilDegustationAInitialiser)
        {
            // Only the rules common to all measure profiles apply; a tasting profile adds no check
            // of its own here.
            return ProfilMesuresRules.Controler(profilDegustationAInitialiser);
        }
    }
}
