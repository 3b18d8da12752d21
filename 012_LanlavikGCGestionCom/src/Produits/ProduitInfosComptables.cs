/*
 * Holds accounting values for a product as a data contract. PaysId, SituationTVA, CptVente,
 * TVAVenteCode, CptAchat and TVAAchatCode are strings; ProduitId and SocieteId are Guids.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de données associées aux compléments d'un produit et stockés dans la table complément des produits
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitInfosComptables
	{
		/// <summary>
		/// Only ProduitId carries the Key attribute; SocieteId is a plain member.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		[Key()]
		public Guid ProduitId { get; set; }


		[System.Runtime.Serialization.DataMember()]
		public String PaysId { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public System.String SituationTVA { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public String CptVente { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public String TVAVenteCode { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public String CptAchat { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public String TVAAchatCode { get; set; }

		/// <summary>
		/// A non-nullable Guid, so an unset value is Guid.Empty.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public Guid SocieteId { get; set; }
	}
}
