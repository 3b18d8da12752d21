/*
 * Holds listing criteria for FonteSucre entries: a list of container Ids and the two nullable
 * dates DtDebut and DtFin.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Filtre FonteSucre
	/// </summary>
	[DataContract]
	public class FonteSucreFiltre
	{
		/// <summary>
		/// Starts empty; the private setter lets the data-contract serializer assign it.
		/// </summary>
		List<Guid> _contenants = new List<Guid>();
		/// <summary>
		/// Liste Id de contenants
		/// </summary>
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
	}
}
