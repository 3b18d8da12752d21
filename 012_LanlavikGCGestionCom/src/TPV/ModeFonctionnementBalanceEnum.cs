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
        Manuel
    }
}
