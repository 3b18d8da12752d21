/*
 * Describes one serialisable line of Degorgement's list: a product, a decimal volume, an optional
 * depot, lot and container, and PMPADetail.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Détails du Dégorgement
	/// </summary>
	[DataContract]
	public class DegorgementLiqueurMCRDetail
	{
		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> DepotId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> LotId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> ContenantId
		{
			get;
			set;
		}

		[DataMember]
		public Guid ProduitId
		{
			get;
			set;
		}

		[DataMember]
		public decimal Volume
		{
			get;
			set;
		}

		/// <summary>
		/// This is a nullable double while Volume is decimal, so the two need an explicit
		/// conversion before they can be combined.
		/// </summary>
		[DataMember]
		public Nullable<double> PMPADetail
		{
			get;
			set;
		}
	}
}
