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
        Courrier,
        // Named by CampagneCommunicationRules (part 013): the mail campaign, the e-mail channel under another name.
        [EnumValueDescription("EMAIL", "EMAIL")]
        CampagneMail = Email
    }
}
