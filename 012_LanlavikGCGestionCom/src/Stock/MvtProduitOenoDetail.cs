/*
 * Holds one serialisable MvtProduitOenoDetail line: a ProduitOenoId with an optional lot and
 * location in a depot, a Dose, a Volume, the optional Quantite and QuantitePerdue, and an embedded
 * StockProduit.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
	[DataContract]
	public class MvtProduitOenoDetail
	{
		[DataMember]
		public Guid DepotId
		{
			get;
			set;
		}

		/// <summary>
		/// Dose is a double while Volume is decimal, so combining them needs an explicit
		/// conversion.
		/// </summary>
		[DataMember]
		public double Dose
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

		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> LotPdtOenoId
		{
			get;
			set;
		}

		[DataMember]
		public Guid ProduitOenoId
		{
			get;
			set;
		}

		/// <summary>
		/// Quantite and QuantitePerdue are nullable, so null is kept distinct from zero.
		/// </summary>
		[DataMember]
		public Nullable<double> Quantite
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<double> QuantitePerdue
		{
			get;
			set;
		}

		[DataMember]
		public Guid SocieteId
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
		/// Produit.
		/// </summary>
		[DataMember]
		public StockProduit Produit { get; set; }
	}
}
