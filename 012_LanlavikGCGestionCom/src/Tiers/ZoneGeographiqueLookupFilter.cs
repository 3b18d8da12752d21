using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
	/// Filtre des zone géographiquest
	/// </summary>
	[DataContract]
	public class ZoneGeographiqueLookupFilter
	{
		/// <summary>
		/// identifiant du pays
		/// </summary>
		[DataMember]
		public string Pays { get; set; }
	}
}
