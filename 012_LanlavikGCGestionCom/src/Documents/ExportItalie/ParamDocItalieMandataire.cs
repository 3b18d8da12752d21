using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour un mandataire.
    /// </summary>
    [DataContract]
    public class ParamDocItalieMandataire
    {
        /// <summary>
        /// Identifiant du document.
        /// </summary>
        [DataMember]
        [Key]
        public Guid DocumentId { get; set; }
        /// <summary>
        /// Récupère ou définit le mandataire.
        /// </summary>
        [DataMember]
        public Guid MandataireId { get; set; }
        /// <summary>
        /// Récupère ou définit le n° de section.
        /// </summary>
        [DataMember]
        public string NrSection { get; set; }
    }
}
