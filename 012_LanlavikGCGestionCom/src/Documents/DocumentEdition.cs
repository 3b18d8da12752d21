using IpTools.EFSerializer.Attributes;
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Document Edition
    /// </summary>
    [DataContract()]
    public class DocumentEdition
    {

        /// <summary>
        /// DocumentId
        /// </summary>
        [DataMember(Name = "DocumentId")]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Date systéme de l'archive
        /// </summary>
        [DataMember(Name = "DtSysteme")]
        public DateTime DtSysteme { get; set; }

        /// <summary>
        /// Image du document signé
        /// </summary>
        [DataMember(Name = "Image")]
        public byte[] Image { get; set; }

        /// <summary>
        /// Site
        /// </summary>
        [DataMember(Name = "SiteId")]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Societe
        /// </summary>
        [DataMember(Name = "SocieteId")]
        public Guid SocieteId { get; set; }
    }
}
