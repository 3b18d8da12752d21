using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Mode de fonctionnement de la balance
    /// </summary>
    [EnumDescription("GestionCom.TPV.AffichageAttenteBalanceForm")]
    public enum ModeFonctionnementBalanceEnum
    {
        /// <summary>
        /// Aucun mode
        /// </summary>
        [EnumValueDescription("Sans", "S")]
        Sans,

        /// <summary>
        /// Mode automatique
        /// </summary>
        [EnumValueDescription("Auto", "A")]
        Automatique,

        /// <summary>
        /// Mode manuel
        /// </summary>
        [EnumValueDescription("Manuelle", "M")]
        Manuel,

        // Named by the till's UI rules (TPVUIRules): other names of Sans and Automatique, and the mode when the scale is set but
        // the customer display's port cannot be reached (no file shows its code: chosen "P").
        Aucune = Sans,
        BalanceEnLecture = Automatique,
        [EnumValueDescription("PortComInaccessible", "P")]
        PortComInaccessible = 3,
    }
}
