using System;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
    /// Détail d'une palettisation dont le but et de palettiser 
	/// </summary>
	[DataContract()]
	public class PalettisationDetail : IPalettisationDetail
	{
		#region Membres de IPalettisationDetail

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Nombre de colis
		/// </summary>
		[DataMember()]
		public int NbColis { get; set; }

		/// <summary>
		/// Palettisation
		/// </summary>
		[DataMember()]
		public Guid PalettisationId { get; set; }

		/// <summary>
		/// Colis
		/// </summary>
		[DataMember()]
		public Guid ColisageId { get; set; }

		/// <summary>
		/// Colisage à palettiser
		/// </summary>
		[DataMember()]
		public Palettisation Palettisation { get; set; }
		#endregion

	}
}
