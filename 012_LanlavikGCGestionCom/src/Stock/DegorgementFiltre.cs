/*
 * Holds listing criteria for degorgements: a list of container Ids, plus DtDebut and DtFin, which
 * are nullable so either date can be left unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Filtre propre a Dégorgement
	/// </summary>
	[DataContract]
	public class DegorgementFiltre
	{
		/// <summary>
		/// Starts empty; the private setter is there for the data-contract serializer.
		/// </summary>
		List<Guid> _contenants = new List<Guid>();
		/// <summary>
		/// Liste d'Id de contenants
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
