/*
 * Wraps product characteristic, description, image and accounting-info lists in container objects
 * so each list can be serialized as one unit. Each list starts empty, so a new container has no
 * null list.
 */
using Lanlavik.GC.GestionCom.Commun;
using Lanlavik.GC.GestionCom.Commun.ExtendedProperties;
using Lanlavik.IP.GC.General.Entities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// The empty namespace keeps contract elements out of any XML namespace.
	/// </summary>
	[DataContract(Namespace = "")]
	public class ProduitCaracCollectionContainer
	{
		private List<ProduitCarac> _items = new List<ProduitCarac>();
		[DataMember]
		public List<ProduitCarac> Items
		{
			get { return _items; }
			// A private setter means outside code can only fill the existing list, never replace
			// it.
			private set { _items = value; }
		}
	}

	public class ProduitDescriptionCollectionContainer
	{
		private List<ProduitDescription> _items = new List<ProduitDescription>();
		[XmlArray]
		public List<ProduitDescription> Items
		{
			get { return _items; }
			// A public setter lets callers replace the list, including with null.
			set { _items = value; }
		}
	}

	public class ProduitImageInteropCollectionContainer
	{
		private List<ProduitImageInterop> _items = new List<ProduitImageInterop>();
		[XmlArray]
		public List<ProduitImageInterop> Items
		{
			get { return _items; }
			set { _items = value; }
		}
	}

	public class ProduitInfosComptablesInteropCollectionContainer
	{
		private List<ProduitInfosComptablesInterop> _items = new List<ProduitInfosComptablesInterop>();
		
		/// <summary>
		/// Unlike its neighbours, this list carries no serialization attribute.
		/// </summary>
		public List<ProduitInfosComptablesInterop> Items
		{
			get { return _items; }
			set { _items = value; }
		}
	}
}
