/*
 * Provides a list type of pricing rows for the data-contract serializer, and a wrapper class that
 * gives the XML serializer a root object around that list.
 */
using System;
using Lanlavik.GC.Common;

#pragma warning disable 1591


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Tableau de ProduitCategTarifaireQuantite
	/// </summary>
	[System.Runtime.Serialization.CollectionDataContract(Namespace = "")]
	public class ProduitCategTarifaireQuantiteCollection : System.Collections.Generic.List<ProduitCategTarifaireQuantite>
	{
	}
}

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Conteneur de ProduitCategTarifaireQuantiteCollection pour sérialization XML
	/// </summary>
	public class ProduitCategTarifaireQuantiteCollectionContainer
	{
		/// <summary>
		/// Items
		/// </summary>
		[System.Xml.Serialization.XmlArray()]
		public Lanlavik.GC.GestionCom.Produits.ProduitCategTarifaireQuantiteCollection Items
		{
			get { return _items; }
			set { _items = value; }
		}
		/// <summary>
		/// Starts as an empty collection. The XML serializer runs this initializer through the
		/// public constructor, so Items is empty, not null, after reading XML that omits it.
		/// </summary>
		private Lanlavik.GC.GestionCom.Produits.ProduitCategTarifaireQuantiteCollection _items = new Lanlavik.GC.GestionCom.Produits.ProduitCategTarifaireQuantiteCollection();
	}
}

#pragma warning restore 1591
