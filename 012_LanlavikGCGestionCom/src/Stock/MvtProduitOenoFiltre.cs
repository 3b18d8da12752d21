/*
 * Holds listing criteria for MvtProduitOeno entries: container Ids, ProduitsOenologiques Ids, and
 * a nullable DtDebut and DtFin.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Lanlavik.GC.GestionCom.Stock
{
	[DataContract]
	public class MvtProduitOenoFiltre
	{
		/// <summary>
		/// Both lists start empty, and their private setters let the data-contract serializer
		/// assign them.
		/// </summary>
		List<Guid> _contenants = new List<Guid>();

		[DataMember]
		public List<Guid> Contenants
		{
			get { return _contenants; }
			private set { _contenants = value; }
		}

		[DataMember]
		public Nullable<DateTime> DtDebut
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<DateTime> DtFin
		{
			get;
			set;
		}

		List<Guid> _produitsOenologiques = new List<Guid>();

		[DataMember]
		public List<Guid> ProduitsOenologiques
		{
			get { return _produitsOenologiques; }
			private set { _produitsOenologiques = value; }
		}
	}
}
