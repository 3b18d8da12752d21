using System;
using System.Collections.Generic;
using Lanlavik.Data;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entité Palettisation
	/// </summary>
	[DataContract(IsReference = true)]
	public class Palettisation : IPalettisation
	{
		#region Membres de IPalettisation

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Numéro de palette début
		/// </summary>
		[DataMember()]
		public int NrDebut { get; set; }

		/// <summary>
		/// Numéro de palette fin
		/// </summary>
		[DataMember()]
		public int NrFin { get; set; }

		/// <summary>
		/// Palette
		/// </summary>
		[DataMember()]
		public Guid PaletteId { get; set; }

		/// <summary>
		/// Capacité théorique de la palette
		/// </summary>
		[DataMember()]
		public double CapaciteTheorique { get; set; }

		/// <summary>
		/// Nombre de palettes
		/// </summary>
		[DataMember()]
		public int NbPalettes { get; set; }

		/// <summary>
		/// Tare à retirer au poids brut de cette palette
		/// </summary>
		[DataMember()]
		public decimal Tare { get; set; }

		/// <summary>
		/// Code SSCC global des palettes associées (pas formaté, c'est à dire sans (00))
		/// </summary>
		[DataMember()]
		public string NrSSCC { get; set; }

		/// <summary>
		/// Commentaire sur la palette
		/// </summary>
		[DataMember()]
		public string Commentaire 
		{
			// Free text stored as is; null and empty are both allowed.
			get;
			set;
		}

		/// <summary>
		/// Collection de code SSCC de chaque palette
		/// </summary>
		private List<PaletteIdentite> _palettesIdentites = new List<PaletteIdentite>();
		/// <summary>
		/// Collection de code SSCC de chaque palette
		/// </summary>
		[DataMember()]
		public List<PaletteIdentite> PalettesIdentites
		{
			get
			{
				// One PaletteIdentite per physical pallet, each with its own SSCC; NrSSCC above
				// covers the whole group.
				return _palettesIdentites;
			}
			// The private setter exists for the serializer; callers change the contents, not the
			// list itself.
			private set { _palettesIdentites = value; }
		}

		#endregion
	}
}
