/*
 * Tariff data for a product, in two forms. ProduitTarif is the data contract keyed by product and
 * sale unit, and holds a list of ProduitCategTarifaireQuantite. ProduitTarifInterop mirrors it
 * with XmlElement attributes for XmlSerializer, wrapping its lists in containers whose Items is an
 * XmlArray. ProduitTarifEchange pairs a product with a tariff category.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
	public class ProduitTarif
	{
		/// <summary>
		/// ProduitId and UniteVente are both marked [Key], so they form the key together.
		/// </summary>
		[Key]
		[DataMember]
		public Guid ProduitId { get; set; }
		[Key]
		[DataMember]
		public UniteVente UniteVente { get; set; }
		[DataMember]
		public decimal PrixBaseHT { get; set; }
		[DataMember]
		public decimal PrixBaseTTC { get; set; }
		[DataMember]
		public string CodeTVA { get; set; }
		[DataMember]
		public decimal PrixRevient { get; set; }

		/// <summary>
		/// The list starts empty and has a private setter, so callers add to it rather than replace
		/// it.
		/// </summary>
		List<ProduitCategTarifaireQuantite> _listeProduitCategTarifaireQte = new List<ProduitCategTarifaireQuantite>();
		[DataMember]
		public List<ProduitCategTarifaireQuantite> ListeProduitCategTarifaireQte
		{
			get { return _listeProduitCategTarifaireQte; }
			private set { _listeProduitCategTarifaireQte = value; }
		}
	}

	#region Export interop
	/// <summary>
	/// Contrat de données.
	/// Cet objet est spécifique à l'interopérabilité.
	/// </summary>
	public class ProduitTarifInterop
	{
		[XmlElement]
		public Guid ProduitId { get; set; }
		[XmlElement]
		public decimal PrixBaseHT { get; set; }
		[XmlElement]
		public decimal PrixBaseTTC { get; set; }
		[XmlElement]
		public string CodeTVA { get; set; }
		[XmlElement]
		public UniteVente UniteVente { get; set; }
		[XmlElement]
		public decimal PrixRevient { get; set; }

		/// <summary>
		/// Unlike ProduitTarif, this container has a public setter, so the XML side can replace it
		/// whole.
		/// </summary>
		ProduitCategTarifaireQuantiteCollectionContainer _listeProduitCategTarifaireQte = new ProduitCategTarifaireQuantiteCollectionContainer();
		[XmlElement]
		public ProduitCategTarifaireQuantiteCollectionContainer ListeProduitCategTarifaireQte
		{
			get { return _listeProduitCategTarifaireQte; }
			set { _listeProduitCategTarifaireQte = value; }
		}
	}

	/// <summary>
	/// CollectionDataContract with an empty namespace affects the data contract serializer, while
	/// the XmlArray on the container's Items affects XmlSerializer.
	/// </summary>
	[CollectionDataContractAttribute(Namespace = "")]
	public class ProduitTarifInteropCollection : List<ProduitTarifInterop> { }

	public class ProduitTarifInteropCollectionContainer
	{
		ProduitTarifInteropCollection _items = new ProduitTarifInteropCollection();
		[XmlArray]
		public ProduitTarifInteropCollection Items
		{
			get { return _items; }
			set { _items = value; }
		}
	}

	/// <summary>
	/// Keyed by ProduitId alone, pairing a product with one CategorieTarifaireId.
	/// </summary>
	public class ProduitTarifEchange
	{
		[XmlElement]
		[Key]
		public Guid ProduitId { get; set; }
		[XmlElement]
		public string CategorieTarifaireId { get; set; }
	}

	[CollectionDataContractAttribute(Namespace = "")]
	public class ProduitTarifEchangeCollection : List<ProduitTarifEchange> { }

	public class ProduitTarifEchangeCollectionContainer
	{
		ProduitTarifEchangeCollection _items = new ProduitTarifEchangeCollection();

		[XmlArray]
		public ProduitTarifEchangeCollection Items
		{
			get { return _items; }
			set { _items = value; }
		}
	}

	#endregion
}
