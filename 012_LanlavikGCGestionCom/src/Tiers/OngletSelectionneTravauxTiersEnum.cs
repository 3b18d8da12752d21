using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum regroupant les onglets des travaux tiers
    /// </summary>
    public enum OngletSelectionneTravauxTiersEnum
    {
        /// <summary>
        /// Ongler liste des travaux
        /// </summary>
        [EnumValueDescription("Liste", "Liste")]
        Liste = 0,

        /// <summary>
        /// Travaux sur des listes temporaires
        /// </summary>
        [EnumValueDescription("ListeTemporaire", "ListeTemporaire")]
        ListeTemporaire = 1
    }
}
