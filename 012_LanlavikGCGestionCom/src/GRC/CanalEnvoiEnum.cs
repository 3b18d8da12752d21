using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des canaux d'envoi possibles.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.CanalEnvoi")]
    public enum CanalEnvoiEnum
    {
        /// <summary>
        /// Envoi par EMail.
        /// </summary>
        [EnumValueDescription("EMAIL", "EMAIL")]
        Email,

        /// <summary>
        /// Envoi par SMS.
        /// </summary>
        [EnumValueDescription("SMS", "SMS")]
        Sms,

        /// <summary>
        /// Envoi par Courrier.
        /// </summary>
        [EnumValueDescription("COURR", "COURR")]
        Courrier
    }
}
