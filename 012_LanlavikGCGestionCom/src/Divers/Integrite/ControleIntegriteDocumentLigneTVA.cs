/*
 * Data contract for one TVA line of a document, linked to it through DocumentId and identified by
 * its own Id marked Key.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract]
    public class ControleIntegriteDocumentLigneTVA : ControleIntegrite
	{
        [DataMember(Name = "DocumentId")]
        public Guid DocumentId { get; set; }

        [DataMember(Name = "EntrepriseFacturanteId")]
        public Guid EntrepriseFacturanteId { get; set; }

        /// <summary>
        /// Id, not DocumentId, carries Key here because ControleIntegriteDocument holds several
        /// lines per document; DocumentId ties each line back to
        /// ControleIntegriteDocumentInformation.DocumentId.
        /// </summary>
        [DataMember(Name = "Id")]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Name = "MtTVA")]
        public decimal MtTVA { get; set; }

        [DataMember(Name = "NrDocument")]
        public string NrDocument { get; set; }

        [DataMember(Name = "SiteActionId")]
        public Guid SiteActionId { get; set; }

        [DataMember(Name = "TauxTVA")]
        public decimal TauxTVA { get; set; }

        [DataMember(Name = "TypeDocument")]
        public string TypeDocument { get; set; }
		
	}
}
