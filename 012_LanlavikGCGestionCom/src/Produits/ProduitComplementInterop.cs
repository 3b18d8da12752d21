/*
 * Carries complementary product data as a data contract. LibLong, NomenclatureUE, GTIN and SiteWeb
 * are strings; PoidsNet, PoidsNetDynamique, TareDynamique, VolumeDynamique and SeuilAlerte are
 * doubles.
 */
using System;

#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// ProduitComplementInterop
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitComplementInterop
	{
		[System.Runtime.Serialization.DataMember()]
		public string LibLong { get; set; }

		/// <summary>
		/// The numeric members are not nullable, so an unset value reads as 0 and cannot be told
		/// apart from a real zero.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public double PoidsNet { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public string NomenclatureUE { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public string GTIN { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public double PoidsNetDynamique { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public double TareDynamique { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public double VolumeDynamique { get; set; }
		
		[System.Runtime.Serialization.DataMember()]
		public double SeuilAlerte { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public string SiteWeb { get; set; }
	}
}

#pragma warning restore 1591
