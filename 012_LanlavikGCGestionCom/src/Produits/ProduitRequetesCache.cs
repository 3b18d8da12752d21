/*
 * Groups the product query caches into one data contract: a list of ProduitListe caches and a list
 * of Produit caches. A new instance starts with both lists empty. The private setters stop callers
 * from replacing the lists while still leaving the serializer a setter for the deserialized ones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	[DataContract]
    public class ProduitRequetesCache : RequetesCacheBase
	{
		List<ProduitListeRequeteCache> _produitListeRequeteCache = new List<ProduitListeRequeteCache>();
		[DataMember]
		public List<ProduitListeRequeteCache> ProduitsListeRequeteCache
		{
			get { return _produitListeRequeteCache; }
			private set { _produitListeRequeteCache = value; }
		}

		List<ProduitRequeteCache> _produitRequeteCache = new List<ProduitRequeteCache>();
		[DataMember]
		public List<ProduitRequeteCache> ProduitRequeteCache
		{
			get { return _produitRequeteCache; }
			private set { _produitRequeteCache = value; }
		}
    }
}
