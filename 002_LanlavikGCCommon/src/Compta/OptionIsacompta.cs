using System;

namespace Lanlavik.GC.Common.Compta
{
    /// <summary>
    /// Option possible avec Isacompta
    /// </summary>
    public enum OptionIsacompta
    {
        // Aucune option
        Aucune,

        // Paramétrage du Plan Comptable
        PlanComptable,

        // Paramètres obligatoires du plan comptable
        ParametresJournaux,

        // Paramètres des codes TVA
        ParametresCodesTVA,

        // Paramètres des activités
        ParametresActivites,

        // Authentification d'un utilisateur
        Authentification,

        // Paramétrage des Exercices et Périodes
        GestionBase,

        // Gestion des exercices sur plusieurs années
        SaisieExercices,

        // Clôture d'exercice classique
        ClotureExercices,

        // Clôture d'exercice silencieuse
        ClotureExerciceSilencieuse,

        /// <summary>
        /// Added without a comment; like the others its value comes from its position, so append
        /// after it.
        /// </summary>
        FusionComptaGC,

        // Clôture d'exercice lancée par la clôture silencieuse (015, ClotureSilencieuseExerciceModule)
        ClotureExercice = 11,
        // Ouverture du plan comptable depuis l'entreprise facturante (015, SaisieEntrepriseFacturanteModule)
        NouveauPlanComptable = 12
    }
}
