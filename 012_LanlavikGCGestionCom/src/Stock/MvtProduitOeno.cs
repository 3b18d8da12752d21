/*
 * Holds one serialisable MvtProduitOeno header, with its MvtProduitOenoDetail lines in Details.
 * Unlike the IEnteteMvt headers in this folder, it implements no interface. Both MvtStockId and
 * MvtComptaMatId are nullable, so a header may carry neither link.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	[DataContract]
	public class MvtProduitOeno
	{
		[DataMember]
		public string Commentaire
		{
			get;
			set;
		}

		[DataMember]
		public Guid DepotId
		{
			get;
			set;
		}

		[DataMember]
		public DateTime Dt
		{
			get;
			set;
		}

		[DataMember]
		public DateTime DtSysteme
		{
			get;
			set;
		}

		[Key]
		[DataMember]
		public Guid Id
		{
			get; set;
		}

		[DataMember]
		public Nullable<Guid> MvtComptaMatId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> MvtStockId
		{
			get;
			set;
		}

		[DataMember]
		public int NrPiece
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

		/// <summary>
		/// Starts empty; the private setter lets the data-contract serializer assign it.
		/// </summary>
		List<MvtProduitOenoDetail> _details = new List<MvtProduitOenoDetail>();
		[DataMember]
		public List<MvtProduitOenoDetail> Details
		{
			get
			{
				return _details;
			}
			private set
			{
				_details = value;
			}
		}
	}
}
