/*
 * Carries one article's characteristic values as a data contract: nine string slots Car1 to Car9,
 * nullable Guid links CondiId, CuveeId, EmballageId, FamilleId and MillesimeId, and the boolean
 * flags EstBib and EstLoge.
 */
#pragma warning disable 1591

using System;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Caractéristique d'un article
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitCaracteristique
	{
		/// <summary>
		/// The Car strings are independent slots with no length or value check here; null means the
		/// slot was not set.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public string Car1 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car2 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car3 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car4 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car5 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car6 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car7 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car8 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public string Car9 { get; set; }
		/// <summary>
		/// A nullable Guid lets a missing link be sent as null instead of Guid.Empty, so an absent
		/// reference stays distinct from a real identifier.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> CondiId { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> CuveeId { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> EmballageId { get; set; }
		/// <summary>
		/// Both flags read false when never set or when absent from a payload.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public bool EstBib { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public bool EstLoge { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> FamilleId { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> MillesimeId { get; set; }
	}
}

#pragma warning restore 1591
