/*
 * Carries one serialisable chaptalisation detail line: a decimal quantity, a depot, an optional
 * lot and supplier, and its own Id.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Détail de chaptalisation
	/// </summary>
	[DataContract]
	public class ChaptalisationDetail
	{
		[DataMember]
		public Guid EntrepriseFacturanteId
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
		public Nullable<Guid> LotId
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

		[DataMember]
		public decimal Quantite
		{
			get;
			set;
		}

		/// <summary>
		/// Id is the only member here marked [Key].
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}
	}
}
