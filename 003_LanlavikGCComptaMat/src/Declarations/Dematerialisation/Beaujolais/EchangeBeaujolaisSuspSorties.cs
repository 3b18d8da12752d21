/*
 * Models the exits of goods held under suspension for the echange-beaujolais/1.0 XML exchange, as
 * flat decimal totals followed by repeatable detail entries. Each optional decimal is paired with
 * an XmlIgnore'd Specified flag. Each repeatable exit kind is a list that starts empty and is
 * filled in place. XmlSerializer emits elements by their Order values, not by declaration order.
 * DataContractSerializer ignores the XML names and order and uses the property names instead.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSorties
    {
        /// <summary>
        /// XmlSerializer treats a bool named after a property plus Specified as that property's
        /// presence flag, so Repli is written only when RepliSpecified is true. Setting Repli to
        /// 12.5 while the flag stays false produces no repli element. Reading XML that contains
        /// repli sets the flag to true.
        /// </summary>
        [XmlElement("repli", Order = 1)]
        [DataMemberAttribute]
        public decimal Repli { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag from appearing as an element itself. DataMember keeps it in
        /// data-contract output, so a round trip through that serializer preserves which totals
        /// were present.
        /// </summary>
        [XmlIgnore]
        [DataMemberAttribute]
        public bool RepliSpecified { get; set; }

        /// <summary>
        /// Every later decimal total uses the same pairing, and these auto-properties never set a
        /// flag when a value changes, so callers must set both.
        /// </summary>
        [XmlElement("declassement", Order = 2)]
        [DataMemberAttribute]
        public decimal Declassement { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool DeclassementSpecified { get; set; }

        [XmlElement("renoncement", Order = 3)]
        [DataMemberAttribute]
        public decimal Renoncement { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool RenoncementSpecified { get; set; }

        [XmlElement("changement-appellation", Order = 4)]
        [DataMemberAttribute]
        public decimal ChangementAppellation { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool ChangementAppellationSpecified { get; set; }

        [XmlElement("pertes-vin-vers-lies", Order = 5)]
        [DataMemberAttribute]
        public decimal PertesLies { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool PertesLiesSpecified { get; set; }

        [XmlElement("transfert-produit", Order = 6)]
        [DataMemberAttribute]
        public decimal TransfertProduit { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool TransfertProduitSpecified { get; set; }

        [XmlElement("sortie-dra", Order = 7)]
        [DataMemberAttribute]
        public decimal SortieDRA { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool SortieDRASpecified { get; set; }

        [XmlElement("sortie-fin-activite", Order = 8)]
        [DataMemberAttribute]
        public decimal SortieFinActivite { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool SortieFinActiviteSpecified { get; set; }

        [XmlElement("sortie-consommation-degustation", Order = 9)]
        [DataMemberAttribute]
        public decimal SortieConsommationDegustation { get; set; }

        [XmlIgnore]
		[DataMemberAttribute]
        public bool SortieConsommationDegustationSpecified { get; set; }

        [XmlElement("transformation-effervescent", Order = 10)]
        [DataMemberAttribute]
        public decimal TransformationEffervescent { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool TransformationEffervescentSpecified { get; set; }

        [XmlElement("sortie-manipulation", Order = 11)]
        [DataMemberAttribute]
        public decimal SortieManipulation { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool SortieManipulationSpecified { get; set; }

        [XmlElement("sortie-ouillage", Order = 12)]
        [DataMemberAttribute]
        public decimal SortieOuillage { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool SortieOuillageSpecified { get; set; }

		/// <summary>
		/// XmlSerializer rejects a type where some elements carry Order and others do not, so any
		/// new member here needs its own Order value.
		/// </summary>
		[XmlElement("correction-inventaire-suspendus", Order = 13)]
		[DataMemberAttribute]
		public CorrectionInventaire CorrectionInventaireSuspendus { get; set; }

        /// <summary>
        /// Unlike the lists below, this single nested object has no initializer. It stays null, and
        /// its element is omitted, until a caller assigns one.
        /// </summary>
        [XmlElement("sortie-manquants-taxables", Order = 14)]
        [DataMemberAttribute]
        public EchangeBeaujolaisSuspSortiesManquantsTaxables SortieManquantsTaxables { get; set; }

        /// <summary>
        /// The initializer gives every newly constructed instance an empty list, so callers add
        /// entries instead of replacing the list, which the private setter prevents outside the
        /// class.
        /// </summary>
        private List<EchangeBeaujolaisSuspSortiesCrd> _sortieCRD = new List<EchangeBeaujolaisSuspSortiesCrd>();
        /// <summary>
        /// XmlElement on a list writes one bare sortie-crd element per entry with no wrapper, so an
        /// empty list writes nothing. On reading, XmlSerializer fills the list through the getter,
        /// so no public setter is needed.
        /// </summary>
        [XmlElement("sortie-crd", Order = 15)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesCrd> SortieCRD
        {
            get { return _sortieCRD; }
            // The private setter lets a serializer that assigns members directly, such as
            // DataContractSerializer, set the whole list.
            private set { _sortieCRD = value; }
        }

        private List<EchangeBeaujolaisSuspSortieDaaFranceSansCrd> _sortieDAAFranceSansCRD = new List<EchangeBeaujolaisSuspSortieDaaFranceSansCrd>();
        /// <summary>
        /// Order jumps from 15 to 17 here because 16 belongs to SortieDSAFactureVrac at the end of
        /// the class. The facture-vrac entries are therefore written between the sortie-crd and
        /// sortie-daa-france-sans-crd entries.
        /// </summary>
        [XmlElement("sortie-daa-france-sans-crd", Order = 17)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortieDaaFranceSansCrd> SortieDAAFranceSansCRD
        {
            get { return _sortieDAAFranceSansCRD; }
            private set { _sortieDAAFranceSansCRD = value; }
        }

        private List<EchangeBeaujolaisSuspSortieDaaExport> _sortieDAAExport = new List<EchangeBeaujolaisSuspSortieDaaExport>();
        [XmlElement("sortie-daa-export", Order = 18)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortieDaaExport> SortieDAAExport
        {
            get { return _sortieDAAExport; }
            private set { _sortieDAAExport = value; }
        }

        private List<EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd> _sortieDAAEntrepositaireAgreeCRD = new List<EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd>();
        [XmlElement("sortie-daa-entrepositaire-agree-crd", Order = 19)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd> SortieDAAEntrepositaireAgreeCRD
        {
            get { return _sortieDAAEntrepositaireAgreeCRD; }
            private set { _sortieDAAEntrepositaireAgreeCRD = value; }
        }

        private List<EchangeBeaujolaisSuspSortiesDaaAvecContrat> _sortieDAAAvecContrat = new List<EchangeBeaujolaisSuspSortiesDaaAvecContrat>();
        [XmlElement("sortie-daa-avec-contrat", Order = 20)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesDaaAvecContrat> SortieDAAAvecContrat
        {
            get { return _sortieDAAAvecContrat; }
            private set { _sortieDAAAvecContrat = value; }
        }

        private List<EchangeBeaujolaisSuspSortiesEmbouteillage> _sortieEmbouteillage = new List<EchangeBeaujolaisSuspSortiesEmbouteillage>();
        [XmlElement("sortie-embouteillage", Order = 21)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesEmbouteillage> SortieEmbouteillage
        {
            get { return _sortieEmbouteillage; }
            private set { _sortieEmbouteillage = value; }
        }

		/// <summary>
		/// The remaining lists follow the same pattern and are written as bare repeated elements,
		/// from Order 22 to 25.
		/// </summary>
		private List<EchangeBeaujolaisSuspSortiesRelogement> _sortieRelogement = new List<EchangeBeaujolaisSuspSortiesRelogement>();
		[XmlElement("sortie-relogement", Order = 22)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesRelogement> SortieRelogement
        {
            get { return _sortieRelogement; }
            private set { _sortieRelogement = value; }
        }

		private List<EchangeBeaujolaisSuspSortiesTravailFacon> _sortieTAF = new List<EchangeBeaujolaisSuspSortiesTravailFacon>();
		[XmlElement("sortie-taf", Order = 23)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesTravailFacon> SortieTAF
        {
            get { return _sortieTAF; }
            private set { _sortieTAF = value; }
        }

		private List<EchangeBeaujolaisSuspSortiesDistillation> _sortieDistillation = new List<EchangeBeaujolaisSuspSortiesDistillation>();
		[XmlElement("sortie-distillation", Order = 24)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesDistillation> SortieDistillation
        {
            get { return _sortieDistillation; }
            private set { _sortieDistillation = value; }
        }

		private List<EchangeBeaujolaisSuspSortiesDsaExonere> _sortieDSAExonere = new List<EchangeBeaujolaisSuspSortiesDsaExonere>();
		[XmlElement("sortie-dsa-exonere", Order = 25)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesDsaExonere> SortieDSAExonere
        {
            get { return _sortieDSAExonere; }
            private set { _sortieDSAExonere = value; }
        }

		private List<EchangeBeaujolaisSuspSortiesDsaFactureVrac> _sortieDSAFactureVrac = new List<EchangeBeaujolaisSuspSortiesDsaFactureVrac>();
		/// <summary>
		/// Declared last but given Order 16, so XmlSerializer emits these entries right after the
		/// sortie-crd entries. Changing this Order moves the elements within the produced XML.
		/// </summary>
		[XmlElement("sortie-dsa-facture-vrac", Order = 16)]
        [DataMemberAttribute]
        public List<EchangeBeaujolaisSuspSortiesDsaFactureVrac> SortieDSAFactureVrac
        {
            get { return _sortieDSAFactureVrac; }
            private set { _sortieDSAFactureVrac = value; }
        }
    }
}
