using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des périodes de rappel possibles en jours. (la durée ne peut pas être inférieure à 1 jour)
    /// </summary>
    [EnumDescription("GestionCom.GRC.LookupGRC")]
    public enum RappelEnJours
    {
        /// <summary>
        /// Aucun.
        /// </summary>
        [EnumValueDescription("jour0", 0)]
        jour0 = 0,
        
        /// <summary>
        /// 1 jour.
        /// </summary>
        [EnumValueDescription("jour1", 1440)]
        jour1 = 1440,

        /// <summary>
        /// 2 jours.
        /// </summary>
        [EnumValueDescription("jour2", 2880)]
        jour2 = 2880,

        /// <summary>
        /// 3 jours.
        /// </summary>
        [EnumValueDescription("jour3", 4320)]
        jour3 = 4320,

        /// <summary>
        /// 4 jours.
        /// </summary>
        [EnumValueDescription("jour4", 5760)]
        jour4 = 5760,

        /// <summary>
        /// 1 semaine
        /// </summary>
        [EnumValueDescription("semaine1", 10080)]
        semaine1 = 10080,

        /// <summary>
        /// 2 semaines
        /// </summary>
        [EnumValueDescription("semaine2", 20160)]
        semaine2 = 20160
    }
}
