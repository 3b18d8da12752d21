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
        ListeTemporaire = 1,

        // named by callers (the customer and supplier works modules and their screens): the two tabs under other names
        [EnumValueDescription("Liste", "Liste")]
        ListeTierNormale = Liste,
        [EnumValueDescription("Liste", "Liste")]
        OngletAFiltrer = Liste,
        [EnumValueDescription("Liste", "Liste")]
        Recherche = Liste,
        [EnumValueDescription("ListeTemporaire", "ListeTemporaire")]
        Temporaire = ListeTemporaire,
        [EnumValueDescription("ListeTemporaire", "ListeTemporaire")]
        OngletTravail = ListeTemporaire,
        [EnumValueDescription("ListeTemporaire", "ListeTemporaire")]
        Travail = ListeTemporaire
    }
}
