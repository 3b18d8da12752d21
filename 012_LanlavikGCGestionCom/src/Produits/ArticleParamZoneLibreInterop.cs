using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Paramètre pour les articles Zone libre
	/// </summary>
	[DataContract]
	public class ArticleParamZoneLibreInterop
	{
		/// <summary>
		/// Le code de la liste de la zone libre 1
		/// </summary>
		[XmlElement, DataMember]
		public string ZlListe1 { get; set; }

		/// <summary>
		/// Le code de la liste de la zone libre 2
		/// </summary>
		[XmlElement, DataMember]
		public string ZlListe2 { get; set; }

		/// <summary>
		/// Le code de la liste de la zone libre 3
		/// </summary>
		[XmlElement, DataMember]
		public string ZlListe3 { get; set; }

		/// <summary>
		/// Le code de la liste de la zone libre 4
		/// </summary>
		[XmlElement, DataMember]
		public string ZlListe4 { get; set; }

		/// <summary>
		/// Le code de la zone libre 1
		/// </summary>
		[XmlElement, DataMember]
		public string ZlAlpha1 { get; set; }

		/// <summary>
		/// Le code de la zone libre 2
		/// </summary>
		[XmlElement, DataMember]
		public string ZlAlpha2 { get; set; }

		/// <summary>
		/// Le code de la zone libre 3
		/// </summary>
		[XmlElement, DataMember]
		public string ZlAlpha3 { get; set; }

		/// <summary>
		/// Le code de la zone libre 4
		/// </summary>
		[XmlElement, DataMember]
		public string ZlAlpha4 { get; set; }


		/// <summary>
		/// Le code de la zone libre 1 (Num)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlNum1 { get; set; }

		/// <summary>
		/// Le code de la zone libre 2 (Num)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlNum2 { get; set; }

		/// <summary>
		/// Le code de la zone libre 3 (Num)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlNum3 { get; set; }

		/// <summary>
		/// Le code de la zone libre 4 (Num)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlNum4 { get; set; }

		/// <summary>
		/// Le code de la zone libre 1 (Date)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlDate1 { get; set; }

		/// <summary>
		/// Le code de la zone libre 2 (Date)
		/// </summary>
		[XmlElement, DataMember]
		public string ZlDate2 { get; set; }
	}
}
