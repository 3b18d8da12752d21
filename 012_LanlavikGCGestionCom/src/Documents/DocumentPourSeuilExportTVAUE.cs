/*
 * Serializable data contract describing one document: its enterprise, document type, taxation
 * country, date, HT and TTC amounts, a set of flags and an optional carrier. It declares no Key
 * member.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using Lanlavik.GC.Common;
using IpTools.BusinessRuleEngine;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract()]
	public class DocumentPourSeuilExportTVAUE
	{
		[DataMember()]
		public Guid DocumentId { get; set; }

		[DataMember()]
		public Guid EntrepriseId { get; set; }

		/// <summary>
		/// Typed by the enum nested in DocumentCst.
		/// </summary>
		[DataMember()]
		public DocumentCst.TypeDocumentEnum TypeDocument { get; set; }

		[DataMember()]
		public String PaysTaxationId { get; set; }

		[DataMember()]
		public DateTime Date { get; set; }

		[DataMember()]
		public Decimal MontantHt { get; set; }

		[DataMember()]
		public Decimal MontantTtc { get; set; }

		[DataMember()]
		public Boolean EstSiteCentral { get; set; }

        [DataMember()]
        public Boolean EstIntegrationDepuisDistant { get; set; }

		[DataMember()]
		public Boolean EstVenteDirecte { get; set; }

		/// <summary>
		/// Nullable, so a document can come without a carrier.
		/// </summary>
		[DataMember()]
		public Guid? TransporteurId { get; set; }
	}
}
