using System;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux images des produits
	/// </summary>
	[DataContract()]
	public class ProduitImage
	{
		/// <summary>
		/// The three Stream members need reading and closing by their receiver. A stream that has
		/// been consumed cannot be serialized again.
		/// </summary>
		[DataMember()]
		[Key()]
		public Guid ProduitId { get; set; }

		[DataMember()]
		public Stream Vignette { get; set; }

		[DataMember()]
		public Stream Moyenne { get; set; }

		[DataMember()]
		public Stream Grande { get; set; }
	}
}
