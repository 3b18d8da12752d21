using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste des types d'autres possibles.
    /// </summary>
    public enum GRCTypeAutreEnum
    {
        /// <summary>
        /// Autres.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeAutre.AUTRE", "AUTRE")]
        Autres,

        /// <summary>
        /// EMail.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeAutre.EMAIL", "EMAIL")]
        EMail,

        /// <summary>
        /// Courrier.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ReferenceResources.GCGestCom.GRCTypeAutre.COURR", "COURR")]
        Courrier,

        // named by callers; no file shows its code: the name stands as the code
        [EnumMember]
        [EnumValueDescription("Telephone", "Telephone")]
        Telephone,

        // named by the campaigns list (015), the commercial action it writes for a campaign's e-mail: EMail under another name
        Email = EMail
    }
}
