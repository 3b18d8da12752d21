/*
 * Describes one serialisable supply line: a product from a depot with an optional location,
 * supplier and lot, the quantities Qt and QtDispo, a stock unit given as a string Id, and an
 * optional Pmpa.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	[DataContract]
	public class MutageFourniture
	{
		[DataMember]
		public Guid DepotId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> EmplacementId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> FournisseurId
		{
			get;
			set;
		}

		[Key]
		[DataMember]
		public Guid Id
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
		public Guid ProduitId
		{
			get;
			set;
		}

		/// <summary>
		/// Qt and QtDispo are doubles, unlike the decimal volumes in other stock lines; Double and
		/// double name the same type.
		/// </summary>
		[DataMember]
		public double Qt
		{
			get; set;
		}

		[DataMember]
		public string UniteStockId { get; set; }

		/// <summary>
		/// Pmpa du produit
		/// </summary>
		[DataMember]
		public Nullable<double> Pmpa
		{
			get; set;
		}

		[DataMember]
		public Double QtDispo { get; set; }
	}
}
