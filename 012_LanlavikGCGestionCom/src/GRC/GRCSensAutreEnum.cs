using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des sens de communication possibles.
    /// </summary>
    public enum GRCSensAutreEnum
    {
        /// <summary>
        /// Envoyée.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Envoye", "ENVOY")]
        Envoye,

        /// <summary>
        /// Reçue.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Recue", "RECUE")]
        Recue,

        /// <summary>
        /// Autre.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("Autre", "AUTRE")]
        Autre,

        // named by callers; no file shows its code: the name stands as the code
        [EnumMember]
        [EnumValueDescription("Emetteur", "Emetteur")]
        Emetteur,

        // named by the campaigns list (015), the direction of a campaign's e-mail action: outgoing (sent) and incoming
        // (received), Envoye and Recue under other names
        Sortant = Envoye,
        Entrant = Recue
    }
}
