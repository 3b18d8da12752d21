/*
 * Serializable line of a Concerto shipment for one article, holding its codes, quantities,
 * weights, values, volumes, detail lines and certificates. The data-contract serializer writes
 * only members marked as data members, while the XML attributes shape what XmlSerializer writes.
 */
using Lanlavik.Data;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
	[DataContract()]
	public class ArticleConcerto
	{
		/// <summary>
		/// XmlSerializer writes this as the typeProduitBnic attribute of the article element, not
		/// as a child element.
		/// </summary>
		[XmlAttribute("typeProduitBnic")]
		[DataMember()]
		public TypeProduitConcertoEnum TypeProduit { get; set; }

		[DataMember()]
		public Tech.GenType CodeProduit { get; set; }

		[DataMember()]
		public Tech.EnumType<TypeMouvementEnum> TypeMouvement { get; set; }
		
		[DataMember()]
		public Tech.EnumType<TypeRecipientEnum> TypeRecipient { get; set; }
		
		[DataMember()]
		[DonneeRefGamma("TAB_M03")]
		public Tech.EnumType<Lanlavik.GC.Gamma.TypeColisEnum> DescriptionColis { get; set; }

		/// <summary>
		/// Read together with Unite, which gives the unit of measure for this count.
		/// </summary>
		[DataMember()]
		public int Quantite { get; set; }

		[DataMember()]
		public Tech.EnumType<UniteMesurageEnum> Unite { get; set; }
		
		[DataMember()]
		public double PoidsBrut { get; set; }
		
		[DataMember()]
		public double PoidsNet { get; set; }
		
		[DataMember()]
		public double ValeurBruteDevises { get; set; }
		
		[DataMember()]
		public double ValeurNetteDevises { get; set; }
		
		[DataMember()]
		public int TotalNombre { get; set; }
		
		[DataMember()]
		public int TotalBouteilles { get; set; }
		
		/// <summary>
		/// The volume is split into hectolitres, litres and centilitres by VolumeType rather than
		/// held as one decimal number.
		/// </summary>
		[DataMember()]
		public Tech.VolumeType TotalVolume { get; set; }
		
		[DataMember()]
		public Tech.VolumeType TotalAlcool { get; set; }

		/// <summary>
		/// XmlElement on a list makes XmlSerializer write each line as a repeated Ligne element
		/// directly inside the article, with no wrapping element; a null list writes nothing.
		/// </summary>
		[XmlElement("Ligne")]
		[DataMember()]
		public List<LigneArticleConcerto> LignesArticle { get; set; }

		[XmlElement("numart")]
		[DataMember()]
		public int NrArticle { get; set; }

		[DataMember()]
		public string MarqueFiscale { get; set; }

		[DataMember()]
		public string DesignationOrigine { get; set; }

		[DataMember()]
		public ProduitVinicoleConcerto ProduitVinicole { get; set; }

		[DataMember()]
		public string Marques { get; set; }

		[DataMember()]
		[DonneeRefGamma("TAB_M06")]
		public Tech.GenType ProduitAccise { get; set; }
		
		/// <summary>
		/// Same flat layout as the lines: each certificate becomes its own certificat element.
		/// </summary>
		[XmlElement("certificat")]
		[DataMember()]
		public List<CertificatArticleConcerto> ListeCertificats { get; set; }
		
		[DataMember()]
		public double TAV { get; set; }

		[DataMember()]
		public string DescriptionCommerciale { get; set; }

		/// <summary>
		/// La nomenclature Bnic des millésimes (comma separated).
		/// </summary>
		[XmlAttribute(AttributeName = "panachage")]
		public string Panachage { get; set; }
	}
}
