/*
 * Carries a product's short code, barcode and structure flag as a data contract; the strings are
 * null and the flag false until set.
 */
using System;

#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Informations d'identification des produits
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitIdentification
	{
		[System.Runtime.Serialization.DataMember()]
		public string CodeCourt { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public bool EstStructure { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public string CodeBarre { get; set; }
	}
}

#pragma warning restore 1591
