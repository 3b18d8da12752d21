using System;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entité Colis Identite
	/// </summary>
	[DataContract()]
	public partial class ColisIdentite
	{
		#region Membres de ColisIdentite

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Code SSCC (pas formaté, c'est à dire sans (00))
		/// </summary>
		[DataMember()]
		public string SSCC { get; set; }

		/// <summary>
		/// Numéro du colis
		/// </summary>
		[DataMember()]
		public int Nr { get; set; }

		/// <summary>
		/// Colisage
		/// </summary>
		[DataMember()]
		public Guid ColisageId { get; set; }

		#endregion
	}
}
