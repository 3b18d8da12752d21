using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
	/// <summary>
	/// Droits acquittés
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeBeaujolaisAcqProduit
	{
		/// <summary>
		/// EANNA - Code CIVB
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("code-inao", Order=1)]
		[DataMember]
		public string CodeINAO
		{
			// Despite the code-inao element name, the summary names it the CIVB code. A null
			// leaves the element out.
			get; set;
		}

		/// <summary>
		/// EALIBETIQ - Libellé personnalisé du bordereau
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("libelle-personnalise", Order=2)]
		[DataMember]
		public string LibellePersonnalise
		{
			get; set;
		}

		/// <summary>
		/// Premix
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("premix", Order=3)]
		[DataMember]
		public bool Premix
		{
			// A bool with no Specified pair, so premix is always written, false included.
			get; set;
		}

		/// <summary>
		/// EALIBDETAIL - Libellé fiscal
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("libelle-fiscal", Order=4)]
		[DataMember]
		public string LibelleFiscal
		{
			get; set;
		}

		/// <summary>
		/// Taux d'alcool (%vol)
		/// </summary>
		[XmlElement("tav", Order=5)]
		[DataMember]
		public decimal TAV
		{
			// Written only when TAVSpecified is true.
			get; set;
		}

		/// <summary>
		/// Specifié de TAV
		/// </summary>
		[XmlIgnore]
		[DataMember]
		public bool TAVSpecified
		{
			get; set;
		}

		/// <summary>
		/// ENMILLES année de production
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("millesime", Order=6)]
		[DataMember]
		public int Millesime
		{
			// An int with no Specified pair, so millesime is always written, 0 included.
			get; set;
		}

		/// <summary>
		/// ENSTOCELLPERDEB
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order=7)]
		[DataMember]
		public decimal StockDebutPeriode
		{
			// The opening and closing stocks are always written; nothing here checks that they
			// balance with the movements.
			get; set;
		}

		/// <summary>
		/// ENSTOCELL
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order=8)]
		[DataMember]
		public decimal StockFinPeriode
		{
			get; set;
		}

		/// <summary>
		/// Starts empty so centilisations can be added at once; an empty list writes no element.
		/// </summary>
		private List<EchangeBeaujolaisAcqProduitCentilisation> _centilisationProduitAcquittes = new List<EchangeBeaujolaisAcqProduitCentilisation>();

		/// <summary>
		/// Données détaillées de CentilisationProduitAcquittes
		/// </summary>
		[DataMember]
		[XmlElement("centilisation-produit-acquittes", Order=9)]
		public List<EchangeBeaujolaisAcqProduitCentilisation> CentilisationProduitAcquittes
		{
			get { return _centilisationProduitAcquittes; }
			private set { _centilisationProduitAcquittes = value; }
		}

		/// <summary>
		/// Famille VinAlc
		/// </summary>
		[DataMember]
		[XmlIgnore]
		public VinAlc VinAlc
		{
			// Kept out of the XML, sent only through the data contract.
			get; set;
		}
	}
}
