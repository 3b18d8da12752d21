/*
 * Integrity-check record of one cash movement at a TPV till. It holds the till, collaborator, till
 * day, site and company identifiers, the date, label, amount, direction, movement type and an
 * optional tax rate, with Id marked as key.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers.Integrite
{
	[DataContract(Name="ControleIntegriteTPVMvtEspece")]
	public class ControleIntegriteTPVMvtEspece:ControleIntegrite
	{
		[DataMember(Name="CaisseId")]
		public Guid CaisseId{get;set;}

		[DataMember(Name="CollaborateurId")]
		public Guid CollaborateurId{get;set;}

		[DataMember(Name="DtMvt")]
		public DateTime DtMvt{get;set;}

		[Key]
		[DataMember(Name="Id")]
		public Guid Id{get;set;}

		[DataMember(Name="JourneeCaisseId")]
		public Guid JourneeCaisseId{get;set;}

		[DataMember(Name="Libelle")]
		public string Libelle{get;set;}

		[DataMember(Name="Montant")]
		public decimal Montant{get;set;}

		[DataMember(Name="SensEspece")]
		public string SensEspece{get;set;}

		[DataMember(Name="SiteId")]
		public Guid SiteId{get;set;}

		[DataMember(Name="SocieteId")]
		public Guid SocieteId{get;set;}

		/// <summary>
		/// Nullable, so a movement with no rate is kept apart from a rate of zero.
		/// </summary>
		[DataMember(Name="TauxTva")]
		public decimal? TauxTva{get;set;}

		[DataMember(Name="TypeMvtEspeceId")]
		public string TypeMvtEspeceId{get;set;}

	}
}
