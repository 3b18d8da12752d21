/*
 * Holds one pricing row for a product: a price category and a quantity, with the discount rate,
 * discount amount, prices without and with tax, tax code and cost price that go with them.
 */
#pragma warning disable 1591

using System;
using System.Xml.Serialization;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux catégories tarifaires et aux quantités des produits
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitCategTarifaireQuantite
	{
		/// <summary>
		/// Every member carries both XmlElement and DataMember, so the row can go through either
		/// the XML serializer or the data-contract serializer.
		/// </summary>
		[XmlElement()]
		[Key()]
		[System.Runtime.Serialization.DataMember()]
		public System.String CategorieTarifaireId { get; set; }

		[XmlElement()]
		[Key()]
		[System.Runtime.Serialization.DataMember()]
		public System.Double Quantite { get; set; }

		/// <summary>
		/// The rate is a Double while the amounts below are Decimal, so combining them in C# needs
		/// an explicit conversion.
		/// </summary>
		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.Double TauxRemise { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.Decimal MontantRemise { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.Decimal PrixVenteHT { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.Decimal PrixVenteTTC { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.String CodeTVA { get; set; }

		[XmlElement()]
		[System.Runtime.Serialization.DataMember()]
		public System.Decimal PrixRevient { get; set; }
	}
}
#pragma warning restore 1591
