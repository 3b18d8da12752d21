/*
 * Integrity-check record of a deleted document: identifiers, deletion date, amounts including tax
 * and tax amount, number, type and comment, added to the ControleIntegrite base. Each data
 * member's explicit name equals its property name, so renaming a property leaves the serialized
 * name unchanged.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract(Name="ControleIntegriteDocumentSupprime")]
	public class ControleIntegriteDocumentSupprime:ControleIntegrite
	{
		[DataMember(Name="ActionSiteId")]
		public Guid ActionSiteId{get;set;}

		[DataMember(Name="AdresseTiers")]
		public string AdresseTiers{get;set;}

		[DataMember(Name="DocumentSupprimeId")]
		public Guid DocumentSupprimeId{get;set;}

		[DataMember(Name="DtSuppression")]
		public DateTime DtSuppression{get;set;}

		[DataMember(Name="MontantTTC")]
		public decimal MontantTTC{get;set;}

		/// <summary>
		/// Tax amount, kept alongside the amount including tax.
		/// </summary>
		[DataMember(Name="MontantTVA")]
		public decimal MontantTVA{get;set;}

		[DataMember(Name="NrDocument")]
		public string NrDocument{get;set;}

		[DataMember(Name="EntrepriseFacturanteId")]
		public Guid EntrepriseFacturanteId{get;set;}

		[DataMember(Name="TypeDocument")]
		public string TypeDocument{get;set;}

		[DataMember(Name="Commentaire")]
		public string Commentaire{get;set;}

	}
}
