/*
 * Names the customer data blocks loaded for an Interop exchange. Each member has an EnumMember for
 * serialization and a description whose code is written as a number. That code number follows the
 * matching ClientChargementEnum bit, while the member's own value does so only for some members.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Chargement des données supplémentaires spécifiques Interop
    /// </summary>
    public enum ClientChargementInteropEnum
    {
        [EnumMember]
        [EnumValueDescription("ClientAucun", "0")]
        ClientAucun = 0,

        /// <summary>
        /// Seulement les informations de base
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ClientBase", "1")]
        ClientBase = 1,

        [EnumMember]
        [EnumValueDescription("ClientFacturation", "2")]
        ClientFacturation = 2,

        /// <summary>
        /// The values 3, 4 and 5 here are sequential, but the codes "4", "8" and "16" keep the bits
        /// of ClientChargementEnum. For ClientAdresseFacturation, the value gives 3 while the code
        /// gives 4.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ClientAdresseFacturation", "4")]
        ClientAdresseFacturation = 3,

        [EnumMember]
        [EnumValueDescription("ClientLivraison", "8")]
        ClientLivraison = 4,

        [EnumMember]
        [EnumValueDescription("ClientAdresseLivraison", "16")]
        ClientAdresseLivraison = 5,

        /// <summary>
        /// From here on, each code equals its member's value and the ClientChargementEnum bit of
        /// the same block, for example ZoneLibre 32 and Siret 8192.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ClientZoneLibre", "32")]
        ClientZoneLibre = 32,

        [EnumMember]
        [EnumValueDescription("ClientEDI", "64")]
        ClientEDI = 64,

        [EnumMember]
        [EnumValueDescription("ClientDivers", "128")]
        ClientDivers = 128,

        // named by callers; no file shows its code (value and code: the ClientChargementEnum bit, as above)
        [EnumMember]
        [EnumValueDescription("Siret", "8192")]
        Siret = 8192,

        [EnumMember]
        [EnumValueDescription("Siren", "16384")]
        Siren = 16384,

        [EnumMember]
        [EnumValueDescription("NAF", "32768")]
        NAF = 32768,

        [EnumMember]
        [EnumValueDescription("CodeReferenceExterne", "65536")]
        CodeReferenceExterne = 65536,

        [EnumMember]
        [EnumValueDescription("CodeHermesPourVSCPro", "131072")]
        CodeHermesPourVSCPro = 131072,

        [EnumMember]
        [EnumValueDescription("CodeRevendeur", "262144")]
        CodeRevendeur = 262144,

        [EnumMember]
        [EnumValueDescription("CodeDestinataire", "524288")]
        CodeDestinataire = 524288,

        [EnumMember]
        [EnumValueDescription("UtilisableEDI", "1048576")]
        UtilisableEDI = 1048576
    }
}
