/*
 * A list type of nomenclature entries, and a container that exposes that list as its single data
 * member; both use the empty namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto
{
	/// <summary>
	/// Bibliothèque de données pour les nomenclatures Concerto.
	/// </summary>
	[CollectionDataContractAttribute(Namespace = "")]
	public class NomenclatureConcertoInteropCollection : List<NomenclatureConcertoInterop>
	{ }
	
	[DataContract(Namespace = "")]
	public class NomenclatureConcertoInteropCollectionContainer
	{
		[DataMember()]
		public NomenclatureConcertoInteropCollection Items
		{
			get { return _items; }
			set { _items = value; }
		}
		
		/// <summary>
		/// Created here for code that builds the container itself; the data-contract serializer
		/// does not run field initializers, so reading data without Items leaves this null.
		/// </summary>
		private NomenclatureConcertoInteropCollection _items = new NomenclatureConcertoInteropCollection();
	}
}
