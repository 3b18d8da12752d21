using System;
using System.Runtime.Serialization;
using IpTools.EFSerializer.Attributes;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Classe Apurement
	/// </summary>
	[DataContract()]
	public class Apurement
	{
		/// <summary>
		/// Identifiant de l'apurement
		/// </summary>
		[DataMember()]
		[Key()]
		public System.Guid Id { get; set; }

		/// <summary>
		/// Numéro du document de vente
		/// </summary>
		[DataMember()]
		public string NrDocument { get; set; }

		/// <summary>
		/// Numéro du titre de mouvement (document de régularisation)
		/// </summary>
		[DataMember()]
		public string NrTitreMvt { get; set; }

		/// <summary>
		/// Adresse de livraison
		/// </summary>
		[DataMember()]
		public string Adresse { get; set; }

		/// <summary>
		/// Identifiant de l'adresse postyale de livraison
		/// </summary>
		[DataMember()]
		public System.Guid AdresseId { get; set; }

		/// <summary>
		/// Date d'expédition
		/// </summary>
		[DataMember()]
		public System.DateTime? DateExpedition { get; set; }

		/// <summary>
		/// Date d'apurement
		/// </summary>
		[DataMember()]
		public System.DateTime? DateApurement { get; set; }
	}
}
