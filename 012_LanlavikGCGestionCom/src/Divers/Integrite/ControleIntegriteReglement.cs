/*
 * Integrity-check record of a payment: date, billing company, amount including tax and site, with
 * ReglementId marked as key; data member names match the property names.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract(Name="ControleIntegriteReglement")]
	public class ControleIntegriteReglement:ControleIntegrite
	{
		[DataMember(Name="DtReglement")]
		public DateTime DtReglement{get;set;}

		[DataMember(Name="EntrepriseFacturanteId")]
		public Guid EntrepriseFacturanteId{get;set;}

		[DataMember(Name="MontantTTC")]
		public decimal MontantTTC{get;set;}

		[Key]
		[DataMember(Name="ReglementId")]
		public Guid ReglementId{get;set;}

		[DataMember(Name="SiteId")]
		public Guid SiteId{get;set;}

	}
}
