/*
 * Serializable parameter set naming a document by type and number, plus the tiers, the invoicing
 * entreprise code and whether the document is final.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract()]
	public class EnvoiChorusProParam
	{
		/// <summary>
		/// This is the only Key member; the other fields are plain values.
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid IdFictif { get; set; }

		[DataMember()]
		public String TypeDocument { get; set; }

		[DataMember()]
		public String NumeroDocument { get; set; }

		[DataMember()]
		public Guid TiersId { get; set; }

		[DataMember()]
		public String CodeEntrepriseFacturante { get; set; }

		[DataMember()]
		public Boolean DocumentEstDefinitif { get; set; }
	}
}
