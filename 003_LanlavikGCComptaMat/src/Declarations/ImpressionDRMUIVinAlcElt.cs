namespace Lanlavik.GC.ComptaMat.Declarations
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Représente un vin/alcool proposé pour l'impression de la DRM
	/// </summary>
	[DataContract]
	public class ImpressionDRMUIVinAlcElt
	{
		/// <summary>
		/// Id du VinAlc
		/// </summary>
		[DataMember]
		public Guid Id { get; set; }
		/// <summary>
		/// Code du VinAlc
		/// </summary>
		[DataMember]
		public string Code { get; set; }
		/// <summary>
		/// Libelle du VinAlc
		/// </summary>
		[DataMember]
		public string Libelle { get; set; }
	}
}
