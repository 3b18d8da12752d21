/*
 * The product record received from the partner, with each property bound to a camelCase JSON name.
 * The Name argument, not the property name, fixes the wire field, and the two do not always read
 * alike. The allergen and certification sub-objects reuse the shared types that the send payload
 * also uses. Value-type members fall back to 0 or false when absent, so a missing field cannot be
 * told apart from a real zero or false.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ProduitCodeOnLine
	{

		[DataMember(Name ="sector")]
		public string Secteur { get; set; }

		[DataMember(Name = "allergen")]
		public AllergenesCodeOnLine Allergenes { get; set; }

		/// <summary>
		/// Declared as double here, as the send type does for the same alcoholDegree name.
		/// </summary>
		[DataMember(Name = "alcoholDegree")]
		public double Degree { get; set; }

		[DataMember(Name = "prefix")]
		public string Prefix { get; set; }

		[DataMember(Name = "gtin")]
		public string GTIN{ get; set; }

		[DataMember(Name = "category")]
		public string Categorie { get; set; }

		[DataMember(Name = "container")]
		public string Contenant { get; set; }

		/// <summary>
		/// Because the field is an int, a product sent without a vintage reads back as 0.
		/// </summary>
		[DataMember(Name = "vintage")]
		public int Vintage { get; set; }

		[DataMember(Name = "productCountry")]
		public string PaysDeProduction { get; set; }

		[DataMember(Name = "targetMarket")]
		public string CibleMarketing { get; set; }

		[DataMember(Name = "codeGpc")]
		public string CodeGPC { get; set; }

		/// <summary>
		/// An absent flag reads as false, the same as an explicit false.
		/// </summary>
		[DataMember(Name = "isPrivate")]
		public bool EstPrive { get; set; }

		[DataMember(Name = "sectorCode")]
		public string CodeSecteur { get; set; }

		/// <summary>
		/// The element type is Object, so the deserializer decides what each item becomes, and
		/// consumers must inspect or cast before use.
		/// </summary>
		[DataMember(Name = "varietals")]
		public List<Object> Varietes { get; set; }

		[DataMember(Name = "brand")]
		public string Marque { get; set; }

		/// <summary>
		/// Here volume is a single int. The send type carries volume as a list under netContents
		/// instead.
		/// </summary>
		[DataMember(Name = "volume")]
		public int Volume { get; set; }

		[DataMember(Name = "wineColor")]
		public string CouleurVin { get; set; }

		[DataMember(Name ="createdBy")]
		public string CreerPar { get; set; }

		[DataMember(Name ="gis")]
		public string GIS { get; set; }

		/// <summary>
		/// Image URLs are also untyped Objects, so any item may need converting to a string before
		/// use.
		/// </summary>
		[DataMember(Name = "imageUrls")]
		public List<Object> UrlsImages { get; set; }

		/// <summary>
		/// Stays null when the payload has no certifications object, so it needs a null check
		/// before its flags are read.
		/// </summary>
		[DataMember(Name = "certifications")]
		public CertificationsCodeOnLine Certifications { get; set; }

		[DataMember(Name = "name")]
		public string Nom { get; set; }

		[DataMember(Name = "gln")]
		public string GLN { get; set; }

		[DataMember(Name = "vintageName")]
		public string AncienNom { get; set; }

		[DataMember(Name = "aoc")]
		public string AOC { get; set; }

		[DataMember(Name = "sugarContent")]
		public string ContenanceEnSucre { get; set; }

		[DataMember(Name = "spiritCodeGpc")]
		public string CodeGPCEssence { get; set; }

		[DataMember(Name = "ageOfSpirit")]
		public string AgeEssence { get; set; }

		[DataMember(Name = "sku")]
		public string SKU { get; set; }

		[DataMember(Name = "spiritStyle")]
		public string StyleEssence { get; set; }

		[DataMember(Name = "webLink")]
		public string LienWeb { get; set; }

	}
}
