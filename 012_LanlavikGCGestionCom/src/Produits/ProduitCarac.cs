using System;

#pragma warning disable 1591

using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux caractéristiques produits
	/// </summary>
	[System.Runtime.Serialization.DataContract(Namespace = "")]
	public class ProduitCarac
	{

		/// <summary>
		/// Objet and Code are both marked Key, so a characteristic is identified by the pair, not
		/// by Code alone.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Order = 1)]
		[Key]
		public ProduitCst.CompoCodeNotion Objet { get; set; }

		[System.Runtime.Serialization.DataMember(Order = 2)]
		[Key]
		public System.String Code { get; set; }

		/// <summary>
		/// Order 5 places CodePrec last on the wire even though it is declared before Libelle and
		/// Id. Changing an Order value changes the element order that peers expect.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Order = 5)]
		public System.String CodePrec { get; set; }

		[System.Runtime.Serialization.DataMember(Order = 3)]
		public System.String Libelle { get; set; }

		/// <summary>
		/// The Guid is a technical key separate from the Objet and Code pair.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Order = 4)]
		//Clé technique pour permettre des romanées sans libellés 
		public System.Guid Id { get; set; }


	}
}
#pragma warning restore 1591
