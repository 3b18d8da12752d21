/*
 * Collects the entry movements of one suspended-product line: eight decimal totals each paired
 * with a Specified flag, three volume-and-note sub-blocks and two repeatable lists, emitted in
 * Order 1 to 13. The flags decide what XmlSerializer writes, so setting Achat to 12.5 while
 * AchatSpecified stays false yields no achat element, and a null sub-block is left out too. The
 * two small classes after it describe the list items.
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
	public class EchangeInterloireSuspEntrees
	{
		#region XMLElements

		/// <remarks/>
		[XmlElement("reintegration", Order = 1)]
		[DataMember]
		public decimal Reintegration
		{
			// XmlSerializer emits reintegration only when ReintegrationSpecified is true and sets
			// that flag when it reads the element, so the flag, not a zero value, separates a
			// missing total from an explicit 0.
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool ReintegrationSpecified
		{
			// XmlIgnore keeps the flag itself out of the XML while XmlSerializer still honours it
			// through the Name plus Specified pattern; DataContractSerializer ignores that pattern
			// and carries it as an ordinary member.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("achat", Order = 2)]
		[DataMember]
		public decimal Achat
		{
			// Each later decimal follows the same rule with its own flag, so a caller filling a
			// total must also set the matching flag for it to reach the file.
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool AchatSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("production", Order = 3)]
		[DataMember]
		public decimal Production
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool ProductionSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("repli", Order = 4)]
		[DataMember]
		public decimal Repli
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool RepliSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("declassement", Order = 5)]
		[DataMember]
		public decimal Declassement
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool DeclassementSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("transfert", Order = 6)]
		[DataMember]
		public decimal Transfert
		{
			get;
			set;
		}
		
		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool TransfertSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("entree-taf", Order = 7)]
		[DataMember]
		public decimal EntreeTAF
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool EntreeTAFSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("vci-revendique", Order = 8)]
		[DataMember]
		public decimal VCIRevendique
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool VCIRevendiqueSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("manipulation", Order = 9)]
		[DataMember]
		public EchangeInterloireMouvementObservation Manipulation
		{
			// Null leaves manipulation out; a set instance always writes its volume-mouvement,
			// even 0.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("excedent", Order = 10)]
		[DataMember]
		public EchangeInterloireMouvementObservation Excedent
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("reintegration-export", Order = 11)]
		[DataMember]
		public EchangeInterloireMouvementObservation ReintegrationExport
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("entree-replacement-suspension", Order = 12)]
		[DataMember]
		public List<EchangeInterloireSuspEntreesReplacementSuspension> EntreeReplacementSuspension
		{
			// XmlElement on a list writes one entree-replacement-suspension element per item with
			// no wrapper element, and an empty list writes none.
			get { return _entreeReplacementSuspension; }
			// The setter is private, so callers add items to the existing list; XmlSerializer also
			// fills it through the getter when reading.
			private set { _entreeReplacementSuspension = value; }
		}

		

		
		/// <remarks/>
		[XmlElement("reintegration-negoce", Order = 13)]
		[DataMember]
		public List<EchangeInterloireSuspEntreesReintegrationNegoce> ReintegrationNegoce
		{
			get { return _reintegrationNegoce; }
			private set { _reintegrationNegoce = value; }
		}
		#endregion

		/// <remarks/>
		List<EchangeInterloireSuspEntreesReintegrationNegoce> _reintegrationNegoce = new List<EchangeInterloireSuspEntreesReintegrationNegoce>();
		/// <summary>
		/// Both lists are created with the instance so callers can add to them without a null
		/// check.
		/// </summary>
		List<EchangeInterloireSuspEntreesReplacementSuspension> _entreeReplacementSuspension = new List<EchangeInterloireSuspEntreesReplacementSuspension>();
	}

	/// <remarks/>
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeInterloireSuspEntreesReintegrationNegoce
	{
		#region XMLElements

		/// <remarks/>
		[XmlElement("volume-reintegration-negoce", Order = 1)]
		[DataMember]
		public Decimal VolumeReintegrationNegoce { get; set; }

		/// <remarks/>
		[XmlElement("numero-contrat", Order = 2)]
		[DataMember]
		public String NumeroContrat { get; set; }
		#endregion
	}

	/// <remarks/>
	[XmlType(Namespace = "echange-interloire/1.0")]
	[DataContract]
	[Serializable]
	public class EchangeInterloireSuspEntreesReplacementSuspension
	{
		#region XMLElements
		/// <remarks/>
		[XmlElement("volume-entree-replacement", Order = 1)]
		[DataMember]
		public decimal VolumeEntreeReplacement
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("periode-replacement", Order = 2)]
		[DataMember]
		public int PeriodeReplacement
		{
			// PeriodeReplacement is a plain int written as is, 0 when unset.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("observations", Order = 3)]
		[DataMember]
		public string Observations
		{
			get;
			set;
		}
		#endregion
	}
}
