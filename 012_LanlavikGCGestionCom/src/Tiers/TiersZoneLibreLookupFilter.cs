using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Filtre des tiers sur les zones libres
	/// </summary>
	public class TiersZoneLibreLookupFilter
	{
		/// <summary>
		/// Zone libre sur les tiers
		/// </summary>
		[DataMember]
		public Guid ZoneLibreId { get; set; }

		/// <summary>
		/// Nom de la zone libre sur les tiers
		/// </summary>
		[DataMember]
		public string NomZoneLibre { get; set; }
	}
}
