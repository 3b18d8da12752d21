using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des périodes de rappel possibles.
    /// </summary>
    [EnumDescription("GestionCom.GRC.LookupGRC")]
    public enum Rappel
    {
        /// <summary>
        /// Aucun.
        /// </summary>
        [EnumValueDescription("minute0", 0)]
        minute0 = 0,

        /// <summary>
        /// 5 minutes.
        /// </summary>
        [EnumValueDescription("minute5", 5)]
        minute5 = 5,

        /// <summary>
        /// 10 minutes.
        /// </summary>
        [EnumValueDescription("minute10", 10)]
        minute10 = 10,

        /// <summary>
        /// 15 minutes.
        /// </summary>
        [EnumValueDescription("minute15", 15)]
        minute15 = 15,

        /// <summary>
        /// 30 minutes.
        /// </summary>
        [EnumValueDescription("minute30", 30)]
        minute30 = 30,

        /// <summary>
        /// 1 heure.
        /// </summary>
        [EnumValueDescription("heure1", 60)]
        heure1 = 60,

        /// <summary>
        /// 2 heures.
        /// </summary>
        [EnumValueDescription("heure2", 120)]
        heure2 = 120,

        /// <summary>
        /// 3 heures.
        /// </summary>
        [EnumValueDescription("heure3", 180)]
        heure3 = 180,

        /// <summary>
        /// 4 heures.
        /// </summary>
        [EnumValueDescription("heure4", 240)]
        heure4 = 240,

        /// <summary>
        /// 5 heures.
        /// </summary>
        [EnumValueDescription("heure5", 300)]
        heure5 = 300,

        /// <summary>
        /// 6 heures.
        /// </summary>
        [EnumValueDescription("heure6", 360)]
        heure6 = 360,

        /// <summary>
        /// 7 heures.
        /// </summary>
        [EnumValueDescription("heure7", 420)]
        heure7 = 420,

        /// <summary>
        /// 8 heures.
        /// </summary>
        [EnumValueDescription("heure8", 480)]
        heure8 = 480,

        /// <summary>
        /// 9 heures.
        /// </summary>
        [EnumValueDescription("heure9", 540)]
        heure9 = 540,

        /// <summary>
        /// 10 heures.
        /// </summary>
        [EnumValueDescription("heure10", 600)]
        heure10 = 600,

        /// <summary>
        /// 11 heures.
        /// </summary>
        [EnumValueDescription("heure11", 660)]
        heure11 = 660,

        /// <summary>
        /// 12 heures.
        /// </summary>
        [EnumValueDescription("heure12", 720)]
        heure12 = 720,

        /// <summary>
        /// 18 heures.
        /// </summary>
        [EnumValueDescription("heure18", 1080)]
        heure18 = 1080,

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
