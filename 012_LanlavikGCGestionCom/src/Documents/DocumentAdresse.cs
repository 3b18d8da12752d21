using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
	/// <summary>
	/// Classe DocumentAdresse
	/// </summary>
	[DataContract()]
	public class DocumentAdresse
	{
		#region Membre

		#region Propriétés

		/// <summary>
		/// Id du document de l'adresse
		/// </summary>
		[DataMember()]
		public Guid DocumentId { get; set; }

		/// <summary>
		/// Entité adresse postale
		/// </summary>
		[DataMember()]
		public AdressePostale AdressePostale { get; set; }

		#endregion Propriétés

		#endregion Membre
	}
}
