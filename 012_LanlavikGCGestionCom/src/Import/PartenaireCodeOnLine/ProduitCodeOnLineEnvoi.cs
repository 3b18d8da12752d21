/*
 * The product payload sent to the partner, covering a subset of the received product's fields plus
 * syncId. That syncId also appears on the rejected entries of the response, letting a rejection be
 * traced back to the item sent. No member turns off EmitDefaultValue, so null strings and lists
 * are written as null, and a zero Degree or Vintage is written as 0.
 */
using Lanlavik.CFGIP.General;
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class ProduitCodeOnLineEnvoi
	{

		/// <summary>
		/// Until it is assigned, this holds the default Guid, the same value on every item. For
		/// rejections to match back unambiguously, each item in one send needs its own value.
		/// </summary>
		[DataMember(Name ="syncId")]
		public Guid SynchronisationId { get; set; }

		[DataMember(Name = "gtin")]
		public string GTIN { get; set; }

		[DataMember(Name = "name")]
		public string Nom { get; set; }

		[DataMember(Name = "brand")]
		public string Marque { get; set; }

		[DataMember(Name = "webLink")]
		public string LienWeb { get; set; }

		[DataMember(Name = "imageUrls")]
		public List<Object> UrlsImages { get; set; }

		[DataMember(Name = "sku")]
		public string SKU { get; set; }

		[DataMember(Name = "codeGpc")]
		public string CodeGPC { get; set; }

		[DataMember(Name = "alcoholDegree")]
		public double Degree { get; set; }

		[DataMember(Name = "productCountry")]
		public string PaysDeProduction { get; set; }

		/// <summary>
		/// Volume goes out as a list of volume objects under netContents, not as the single volume
		/// integer that the received type reads.
		/// </summary>
		[DataMember(Name = "netContents")]
		public List<VolumeCodeOnLine> VolumeEnvoi { get; set; }

		[DataMember(Name = "container")]
		public string Contenant { get; set; }

		[DataMember(Name = "certifications")]
		public CertificationsCodeOnLine Certifications { get; set; }

		/// <summary>
		/// When null, this is written as null rather than as an object with three false flags.
		/// </summary>
		[DataMember(Name = "allergen")]
		public AllergenesCodeOnLine Allergenes { get; set; }

		[DataMember(Name = "vintageName")]
		public string AncienNom { get; set; }

		[DataMember(Name = "vintage")]
		public int Vintage { get; set; }

		[DataMember(Name = "aoc")]
		public string AOC { get; set; }

		[DataMember(Name = "varietals")]
		public List<Object> Varietes { get; set; }

		[DataMember(Name = "wineColor")]
		public string CouleurVin { get; set; }

		[DataMember(Name = "sugarContent")]
		public string ContenanceEnSucre { get; set; }

		[DataMember(Name = "gis")]
		public string GIS { get; set; }

		[DataMember(Name = "spiritCodeGpc")]
		public string CodeGPCEssence { get; set; }

		[DataMember(Name = "ageOfSpirit")]
		public string AgeEssence { get; set; }

		[DataMember(Name = "spiritStyle")]
		public string StyleEssence { get; set; }

	}
}
