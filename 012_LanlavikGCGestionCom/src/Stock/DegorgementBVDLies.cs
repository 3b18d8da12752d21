/*
 * Carries one serialisable product volume taken from a depot and an optional container, linked to
 * its Degorgement header through DegorgementId.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Dégorgement - BVDLies
	/// </summary>
	[DataContract]
	public class DegorgementBVDLies
	{
		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		[DataMember]
		public Guid DegorgementId
		{
			get; set;
		}

		[DataMember]
		public Guid DepotId
		{
			get; set;
		}

		[DataMember]
		public Nullable<Guid> ContenantId
		{
			get; set;
		}

		[DataMember]
		public decimal Volume
		{
			get; set;
		}

		[DataMember]
		public Guid ProduitId
		{
			get; set;
		}
	}
}
