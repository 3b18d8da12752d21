/*
 * Mirrors the accounting values with XmlElement on each member. It carries a SocieteCode string
 * where the data-contract class carries a SocieteId Guid, so the two classes identify that value
 * differently: by code string here, by Guid there.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// ProduitInfosComptablesInterop
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitInfosComptablesInterop
	{
		[XmlElement()]
		[Key()]
		public Guid ProduitId { get; set; }


		[XmlElement()]
		public String PaysId { get; set; }

		[XmlElement()]
		public System.String SituationTVA { get; set; }

		[XmlElement()]
		public String CptVente { get; set; }

		[XmlElement()]
		public String TVAVenteCode { get; set; }

		[XmlElement()]
		public String CptAchat { get; set; }

		[XmlElement()]
		public String TVAAchatCode { get; set; }

		[XmlElement()]
		public System.String SocieteCode { get; set; }
	}
}
