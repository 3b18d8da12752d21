/*
 * Collects the exit movements of one suspended-product line: nine decimal totals each paired with
 * a Specified flag, three volume-and-note sub-blocks and three repeatable lists, emitted in Order
 * 1 to 17. Flags decide what XmlSerializer writes, so Repli = 4.2 with RepliSpecified false
 * produces no repli element, while a null sub-block or an empty list writes nothing. It mirrors
 * EchangeInterloireSuspEntrees, which holds the entries of the same line.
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
	public class EchangeInterloireSuspSorties
	{
		#region XMLElements

		/// <remarks/>
		[XmlElement("sortie-taf", Order = 1)]
		[DataMember]
		public decimal SortieTAF
		{
			// sortie-taf is emitted only when SortieTAFSpecified is true, and reading the element
			// sets the flag, so a present 0 and a missing value stay distinct.
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieTAFSpecified
		{
			// XmlIgnore hides the flag from the XML, yet XmlSerializer still applies it through
			// the Name plus Specified pattern; DataContractSerializer carries it as a plain
			// member.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-consommation-degustation", Order = 2)]
		[DataMember]
		public decimal SortieConsommationDegustation
		{
			// Every following decimal is paired the same way; setting a total without its flag
			// keeps it out of the file.
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieConsommationDegustationSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-entrepositaire-agree-crd", Order = 3)]
		[DataMember]
		public decimal SortieEntrepositaireAgreeCRD
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieEntrepositaireAgreeCRDSpecified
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
		[XmlElement("fabrication-autre-produit", Order = 6)]
		[DataMember]
		public decimal FabricationAutreProduit
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool FabricationAutreProduitSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("transfert", Order = 7)]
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
		[XmlElement("sortie-manipulations-pertes", Order = 8)]
		[DataMember]
		public decimal SortieManipulationsPertes
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieManipulationsPertesSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-vrac-sans-contrat", Order = 9)]
		[DataMember]
		public decimal SortieVracSansContrat
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieVracSansContratSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-vente-hors-contrat-itl", Order = 10)]
		[DataMember]
		public decimal SortieVenteHorsContratITL
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool SortieVenteHorsContratITLSpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("revendication-vci", Order = 11)]
		[DataMember]
		public decimal RevendicationVCI
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlIgnore]
		[DataMember]
		public bool RevendicationVCISpecified
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-lies-vinaigre", Order = 12)]
		[DataMember]
		public EchangeInterloireMouvementObservation SortieLiesVinaigre
		{
			// Null leaves sortie-lies-vinaigre out; a set instance always writes its
			// volume-mouvement, even 0, and an observations element when the text is not null.
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-distillation", Order = 13)]
		[DataMember]
		public EchangeInterloireMouvementObservation SortieDistillation
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-destruction", Order = 14)]
		[DataMember]
		public EchangeInterloireMouvementObservation SortieDestruction
		{
			get;
			set;
		}

		/// <remarks/>
		[XmlElement("sortie-export-hors-france", Order = 15)]
		[DataMember]
		public List<EchangeInterloireSuspSortiesExportHorsFrance> SortieExportHorsFrance
		{
			// One sortie-export-hors-france element per item, each with a volume and a country,
			// and no wrapper element.
			get { return _sortieExportHorsFrance; }
			// Private setter: callers add to the existing list, and XmlSerializer fills it through
			// the getter when reading.
			private set { _sortieExportHorsFrance = value; }
		}

		/// <remarks/>
		[XmlElement("sortie-crd", Order = 16)]
		[DataMember]
		public List<EchangeInterloireSuspSortiesCRD> SortieCRD
		{
			// One sortie-crd element per item, each pairing a volume with its CRD fiscality
			// string.
			get { return _sortieCRD; }
			private set { _sortieCRD = value; }
		}

		/// <remarks/>
		[XmlElement("sortie-contrat-itl", Order = 17)]
		[DataMember]
		public List<EchangeInterloireSuspSortiesContratAchat> SortieContratITL
		{
			// One sortie-contrat-itl element per item, each pairing a volume with a contract
			// number.
			get { return _sortieContratITL; }
			private set { _sortieContratITL = value; }
		}

		#endregion

		/// <summary>
		/// All three lists are created with the instance so callers can add to them without a null
		/// check.
		/// </summary>
		List<EchangeInterloireSuspSortiesExportHorsFrance> _sortieExportHorsFrance = new List<EchangeInterloireSuspSortiesExportHorsFrance>();
		List<EchangeInterloireSuspSortiesCRD> _sortieCRD = new List<EchangeInterloireSuspSortiesCRD>();
		List<EchangeInterloireSuspSortiesContratAchat> _sortieContratITL = new List<EchangeInterloireSuspSortiesContratAchat>();

	}
}
