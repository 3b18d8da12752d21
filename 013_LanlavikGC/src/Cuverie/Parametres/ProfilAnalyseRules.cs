using System;
using System.Linq.Expressions;
using Lanlavik.Data;
using static Lanlavik.GC.Common.BusinessErrorKindsCommon;
using Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie.Laboratoire;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Règles de gestion des "Profil d'analyse"
    /// </summary>
    public static class ProfilAnalyseRules
    {
        /// <summary>
        /// Initialise le profil analytique.
        /// </summary>
        /// <param name="profilAnalytiqueAInitialiser">Le profil analytique à initialiser.</param>
        public static void Initialiser(ProfilMesures profilAnalytiqueAInitialiser)
        {
            Requires.NotNull(profilAnalytiqueAInitialiser, "profilAnalytiqueAInitialiser");

            // The generic profile initialisation runs first so that the analysis type set next is
            // not overwritten.
            ProfilMesuresRules.Initialiser(profilAnalytiqueAInitialiser);
            profilAnalytiqueAInitialiser.TypeProfilMesuresId = TypeProfilMesuresEnum.TPAN;
        }

        /// <summary>
        /// Effectue les contrôles des attributs.
        /// </summary>
        public static BusinessResult Controler(ProfilMesures profilAnalytiqueAControler)
        {
            return ProfilMesuresRules.Controler(profilAnalytiqueAControler);
        }
    }
}
