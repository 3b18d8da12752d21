/*
 * Integrity-check record of a refund: the refund and document identifiers, collaborator or third
 * party, billing company, site, TPV till and till day, with the date, label, payment mode and
 * amount. No member is marked as key, unlike in the payment and cash-movement records.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract(Name="ControleIntegriteTPVRemboursement")]
	public class ControleIntegriteTPVRemboursement:ControleIntegrite
	{
		[DataMember(Name="CollaborateurTiersId")]
		public Guid CollaborateurTiersId{get;set;}

		[DataMember(Name="DocumentId")]
		public Guid DocumentId{get;set;}

		[DataMember(Name="Dt")]
		public DateTime Dt{get;set;}

		[DataMember(Name="EntrepriseFacturanteId")]
		public Guid EntrepriseFacturanteId{get;set;}

		[DataMember(Name="Libelle")]
		public string Libelle{get;set;}

		[DataMember(Name="ModeReglement")]
		public string ModeReglement{get;set;}

		/// <summary>
		/// The amount is a decimal, so money values keep exact base-10 digits.
		/// </summary>
		[DataMember(Name="Mt")]
		public decimal Mt{get;set;}

		[DataMember(Name="RemboursementId")]
		public Guid RemboursementId{get;set;}

		[DataMember(Name="SiteId")]
		public Guid SiteId{get;set;}

		[DataMember(Name="TPVCaisseId")]
		public Guid TPVCaisseId{get;set;}

		[DataMember(Name="TPVJourneeCaisseId")]
		public Guid TPVJourneeCaisseId{get;set;}

	}
}
