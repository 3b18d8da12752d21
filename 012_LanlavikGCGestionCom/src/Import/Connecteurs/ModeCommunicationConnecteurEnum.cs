using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les modes de communication possibles pour un connecteur
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.ModeCommunicationConnecteur")]
    public enum ModeCommunicationConnecteurEnum
    {
        /// <summary>
        /// Communication en WebService
        /// </summary>
        [EnumMember]
        [EnumValueDescription("WEBSE", "WEBSE")]
        WebService,

        /// <summary>
        /// Communication par echange de fichier csv
        /// </summary>
        [EnumMember]
        [EnumValueDescription("CSV", "CSV")]
        Csv,
        // named by callers (ReceptionDonneesTiersConnecteurRules); no file shows its code: the name stands as the code
        [EnumMember]
        [EnumValueDescription("GrandsComptes", "GrandsComptes")]
        GrandsComptes,
        // named by callers (the connector lookup): the CSV mode under another name
        [EnumMember]
        [EnumValueDescription("CSV", "CSV")]
        CSV = Csv,
        // named by the connector settings screen (its connection test): the remote mode, the web service
        [EnumMember]
        [EnumValueDescription("WEBSE", "WEBSE")]
        Distant = WebService,
        // named by the connector's reception summary; no file shows them: the file exchange is the CSV mode (same value), the
        // connector's own exchange the web service (same value); FTP is a mode of its own, its name as its code
        [EnumMember]
        [EnumValueDescription("CSV", "CSV")]
        Fichier = Csv,
        [EnumMember]
        [EnumValueDescription("WEBSE", "WEBSE")]
        Connecteur = WebService,
        [EnumMember]
        [EnumValueDescription("FTP", "FTP")]
        FTP = 3
    }
}
