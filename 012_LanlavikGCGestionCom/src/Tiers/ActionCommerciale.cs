using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Entité représentant une action commerciale
	/// </summary>
	[DataContract(Name = nameof(ActionCommerciale))]
	public class ActionCommerciale
	{
		/// <summary>
		/// Numéro de l'action
		/// </summary>
		[Key]
		[DataMember]
		public int? Nr { get; set; }

		/// <summary>
		/// Libellé de l'action
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }
	}
}
