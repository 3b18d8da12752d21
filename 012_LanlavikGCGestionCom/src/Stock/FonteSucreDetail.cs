/*
 * Holds one serialisable FonteSucreDetail line implementing ILotPdtDetail: a product with an
 * optional depot and lot, a decimal quantity and an optional PMPADetail.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.SaisiesMetier;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Détails de FonteSucre
	/// </summary>
	[DataContract]
	public class FonteSucreDetail : ILotPdtDetail
	{
		/// <summary>
		/// DepotId is nullable here, while the FonteSucre header's DepotId is a plain Guid.
		/// </summary>
		[DataMember]
		public Nullable<Guid> DepotId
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

		[DataMember]
		public Nullable<double> PMPADetail
		{
			get;
			set;
		}

		[DataMember]
		public decimal Quantite
		{
			get;
			set;
		}
	}
}
