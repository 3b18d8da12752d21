/*
 * Holds one product's text in one language: description, detailed description and advice, with the
 * product Guid and the language string both marked Key.
 */
using System;
using System.Xml.Serialization;

#pragma warning disable 1591

using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux traductions des produits
	/// </summary>
	public class ProduitDescription
	{
		/// <summary>
		/// Every member has XmlElement for the XML serializer as well as DataMember.
		/// </summary>
		[XmlElement()]
		[Key()]
		[System.Runtime.Serialization.DataMember()]
		public System.Guid ProduitId { get; set; }

		[XmlElement()]
		[Key()]
		[System.Runtime.Serialization.DataMember()]
		public System.String Langue { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.String Description { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.String DescriptionDetaillee { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.String Conseils { get; set; }
	}
}
#pragma warning restore 1591
