/*
 * Serializable record of a decimal MontantHT, identified by the composite key of enterprise, year
 * and country.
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
	public class DocumentExportTVAUECumul
	{
		[DataMember()]
		[Key()]
		public Guid EntrepriseId { get; set; }

		[DataMember()]
		[Key()]
		public Int32 Annee { get; set; }
		
		[DataMember()]
		[Key()]
		public String PaysId { get; set; }

		/// <summary>
		/// Being decimal, the amount is free of binary floating-point rounding.
		/// </summary>
		[DataMember()]
		public decimal MontantHT { get; set; }
	}
}
