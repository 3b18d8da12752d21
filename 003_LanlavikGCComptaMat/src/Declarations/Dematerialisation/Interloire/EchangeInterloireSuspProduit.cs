/*
 * Describes one product of the suspended-stock block: its INAO code, labels, premix flag,
 * strength, opening and closing stock, and a list of centilisation entries that each hold the
 * entry and exit movements. VinAlcId travels only in the data contract.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using System.Runtime.Serialization;
using System.Xml.Serialization;

using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.ComptaMat.Declarations.Contacts.Interloire;
using Lanlavik.GC.ComptaMat.Declarations.User;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
	/// <remarks/>
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeInterloireSuspProduit
	{

		#region XMLElements

		/// <remarks/>
		[XmlElement("code-inao", Order = 1)]
		[DataMember]
		public string CodeINAO
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("libelle-personnalise", Order = 2)]
		[DataMember]
		public string LibellePersonnalise
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("premix", Order = 3)]
		[DataMember]
		public bool Premix
		{
			// A bool with no Specified flag, so premix is always written, as false when unset.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("libelle-fiscal", Order = 4)]
		[DataMember]
		public string LibelleFiscal
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("tav", Order = 5)]
		[DataMember]
		public decimal TAV
		{
			// tav appears only when TAVSpecified is true; the opening and closing stocks below
			// have no flag and are always written.
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool TAVSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("stock-debut-periode", Order = 6)]
		[DataMember]
		public decimal StockDebutPeriode
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("stock-fin-periode", Order = 7)]
		[DataMember]
		public decimal StockFinPeriode
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("produit-suspendus", Order = 8)]
		[DataMember]
		public List<EchangeInterloireSuspProduitCentilisation> ProduitSuspendus
		{
			// One produit-suspendus element per item with no wrapper; an empty list writes none.
			get { return _produitSuspendus; }
			private set { _produitSuspendus = value; }
		}
		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public Guid? VinAlcId
		{
			// XmlIgnore keeps this identifier out of the XML; it stays null unless a caller sets
			// it.
			get;
			set;
		}
		#endregion

		/// <remarks/>
		List<EchangeInterloireSuspProduitCentilisation> _produitSuspendus = new List<EchangeInterloireSuspProduitCentilisation>();

	}
}
