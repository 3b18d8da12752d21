using System;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entité Palette
	/// </summary>
	[DataContract()]
	public class PaletteIdentite 
	{
		#region Membres de IPaletteIdentite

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
		public String SSCC { get; set; }

		/// <summary>
		/// Numéro de palette
		/// </summary>
		[DataMember()]
		public int Nr { get; set; }

		/// <summary>
		/// Palettisation
		/// </summary>
		[DataMember()]
		public System.Guid PalettisationId { get; set; }
		#endregion

	}
}
