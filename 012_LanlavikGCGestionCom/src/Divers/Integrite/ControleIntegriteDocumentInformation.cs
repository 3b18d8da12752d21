/*
 * Data contract for one document's header values used in integrity control: identifiers, dates,
 * number, type and MontantTTC, with DocumentId marked Key.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract]
    public class ControleIntegriteDocumentInformation : ControleIntegrite
	{
        /// <summary>
        /// Each DataMember sets Name to the property's own name, so the serialized element name
        /// stays fixed even if the property is later renamed.
        /// </summary>
        [DataMember(Name = "DocumentId")]
        [Key]
        public Guid DocumentId { get; set; }

        [DataMember(Name = "DtDocument")]
        public DateTime DtDocument { get; set; }

        [DataMember(Name = "DtEditionDefinitive")]
        public DateTime DtEditionDefinitive { get; set; }

        [DataMember(Name = "EntrepriseFacturanteId")]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// decimal keeps the amount exact in base ten, avoiding the rounding drift that double
        /// would bring.
        /// </summary>
        [DataMember(Name = "MontantTTC")]
        public decimal MontantTTC { get; set; }

        [DataMember(Name = "NrDocument")]
        public string NrDocument { get; set; }

        [DataMember(Name = "SiteActionId")]
        public Guid SiteActionId { get; set; }

        [DataMember(Name = "SiteFacturationId")]
        public Guid SiteFacturationId { get; set; }

        [DataMember(Name = "TiersId")]
        public Guid TiersId { get; set; }

        [DataMember(Name = "TypeDocument")]
        public string TypeDocument { get; set; }
		
	}
}
