using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum énumérant les modes de calculs des stats d'un client (stat par année ou par catégorie)
    /// </summary>
    public enum ModeCalculStatClientEnum
    {
        /// <summary>
        /// Aucune édition de stats client
        /// </summary>
        [EnumValueDescription("NONE", "NONE")]
        None = 0,

        /// <summary>
        /// Mode de calcul des stats clients par année
        /// </summary>
        [EnumValueDescription("ANNEE", "ANNEE")]
        Annee = 1,

        /// <summary>
        /// Mode de calcul des stats clients par "catégorie" définie par l'utilisateur
        /// </summary>
        [EnumValueDescription("EXCOM", "EXCOM")]
        ExCom = 2,

        // No file shows its code.
        [EnumValueDescription("CalculesAPartirCAHT", "CalculesAPartirCAHT")]
        CalculesAPartirCAHT,

        // named by callers (the customer information sheet's turnover figures): the modes above under other names
        [EnumValueDescription("ANNEE", "ANNEE")]
        ChiffreAffaireParPeriode = Annee,
        [EnumValueDescription("EXCOM", "EXCOM")]
        ChiffreAffaireParAnneeFiscale = ExCom,
        [EnumValueDescription("NONE", "NONE")]
        Aucun = None
    }
}
