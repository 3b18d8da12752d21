using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux images des produits
	/// </summary>
	public class ProduitImageInterop
	{
		/// <summary>
		/// In the XML form the images are strings, not Streams. This version carries one ProduitId
		/// key and three image strings.
		/// </summary>
		[XmlElement()]
		[Key()]
		public Guid ProduitId { get; set; }

		[XmlElement()]
		public string Vignette { get; set; }

		[XmlElement()]
		public string Moyenne { get; set; }

		[XmlElement()]
		public string Grande { get; set; }
	}
}
