using System;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles métier sur les profils de fermentation
    /// </summary>
    public static class ProfilFermentationRules
    {
        /// <summary>
        /// Initialiser l'objet passé en paramètre
        /// </summary>
        /// <param name="profilAnalytiqueAInitialiser">Profil de fermentation à initialiser</param>
        public static void Initialiser(ProfilMesures profilAnalytiqueAInitialiser)
        {
            // Appel à la méthode parente...
            ProfilMesuresRules.Initialiser(profilAnalytiqueAInitialiser);

            // Type 4 pour le profil de fermentation
            profilAnalytiqueAInitialiser.TypeProfilMesuresId = TypeProfilMesuresEnum.ProfilFermentation;
        }
    }
}
