/*
 * Describes the content of an entrees-vin-suspendus element in the echange-beaujolais/1.0
 * namespace: fourteen decimal amounts followed by repeatable and optional sub-records. Every
 * decimal has a Specified twin that decides whether XmlSerializer writes it. Each list is written
 * as repeated sibling elements with no wrapper. The same members are exposed as a data contract,
 * so XML and data contract serialization see one shape.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntrees
    {
        /// <summary>
        /// Keep an Order on every XML-mapped member and keep the values unique. XmlSerializer
        /// rejects a type where some elements carry Order and others do not, and it writes elements
        /// in ascending Order.
        /// </summary>
        [XmlElement("declaration-stock", Order = 1)]
        [DataMember]
        public decimal DeclarationStock { get; set; }

        /// <summary>
        /// This defaults to false, so a DeclarationStock set without also setting this flag is left
        /// out of the XML. On reading, XmlSerializer sets it to true only when declaration-stock is
        /// present, which tells an absent element apart from an explicit 0.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool DeclarationStockSpecified { get; set; }

        [XmlElement("declaration-recolte", Order = 2)]
        [DataMember]
        public decimal DeclarationRecolte { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool DeclarationRecolteSpecified { get; set; }

        [XmlElement("entrees-lies", Order = 3)]
        [DataMember]
        public decimal EntreesLies { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool EntreesLiesSpecified { get; set; }
        [XmlElement("achat", Order = 4)]
        [DataMember]
        public decimal Achat { get; set; }
        [XmlIgnore]
        [DataMember]
        public bool AchatSpecified { get; set; }

        [XmlElement("reintegration", Order = 5)]
        [DataMember]
        public decimal Reintegration { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool ReintegrationSpecified { get; set; }

        [XmlElement("entrees-dra", Order = 6)]
        [DataMember]
        public decimal EntreesDRA { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool EntreesDRASpecified { get; set; }

        [XmlElement("repli", Order = 7)]
        [DataMember]
        public decimal Repli { get; set; }
        [XmlIgnore]
        [DataMember]
        public bool RepliSpecified { get; set; }

        [XmlElement("declassement", Order = 8)]
        [DataMember]
        public decimal Declassement { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool DeclassementSpecified { get; set; }

        [XmlElement("renoncement", Order = 9)]
        [DataMember]
        public decimal Renoncement { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool RenoncementSpecified { get; set; }

        [XmlElement("changement-appellation", Order = 10)]
        [DataMember]
        public decimal ChangementAppellation { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool ChangementAppellationSpecified { get; set; }

        [XmlElement("transfert-produit", Order = 11)]
        [DataMember]
        public decimal TransfertProduit { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool TransfertProduitSpecified { get; set; }

        [XmlElement("transformation-effervescent", Order = 12)]
        [DataMember]
        public decimal TransformationEffervescent { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool TransformationEffervescentSpecified { get; set; }

        [XmlElement("entree-manipulation", Order = 13)]
        [DataMember]
        public decimal EntreeManipulation { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool EntreeManipulationSpecified { get; set; }

        [XmlElement("entree-sv12", Order = 14)]
        [DataMember]
        public decimal EntreeSV12 { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool EntreeSV12Specified { get; set; }

        /// <summary>
        /// The setter is private, so callers add items to the list created here, and XmlSerializer
        /// fills it through the getter too. Each item becomes its own entree-replacement-suspension
        /// element, and an empty list writes none.
        /// </summary>
        [DataMember]
        [XmlElement("entree-replacement-suspension", Order = 15)]
        public List<EchangeBeaujolaisSuspEntreesReplacementSuspension> EntreeReplacementSuspension { get; private set; } = new List<EchangeBeaujolaisSuspEntreesReplacementSuspension>();

        /// <summary>
        /// A single optional record: null leaves out reprise-activite, unlike the lists around it,
        /// which may repeat.
        /// </summary>
        [DataMember]
        [XmlElement("reprise-activite", Order = 16)]
        public EchangeBeaujolaisSuspEntreesRepriseActivite RepriseActivite { get; set; }

        [DataMember]
        [XmlElement("correction-inventaire-suspendus", Order = 17)]
        public CorrectionInventaire CorrectionInventaireSuspendus { get; set; }

        /// <summary>
        /// Example: three items give three retour-embouteillage siblings, written after
        /// correction-inventaire-suspendus and before any retour-relogement.
        /// </summary>
        [DataMember]
        [XmlElement("retour-embouteillage", Order = 18)]
        public List<EchangeBeaujolaisSuspEntreesEmbouteillage> RetourEmbouteillage { get; private set; } = new List<EchangeBeaujolaisSuspEntreesEmbouteillage>();

        [DataMember]
        [XmlElement("retour-relogement", Order = 19)]
        public List<EchangeBeaujolaisSuspEntreesRelogement> RetourRelogement { get; private set; } = new List<EchangeBeaujolaisSuspEntreesRelogement>();

        [DataMember]
        [XmlElement("retour-taf", Order = 20)]
        public List<EchangeBeaujolaisSuspEntreesTravailFacon> RetourTAF { get; private set; } = new List<EchangeBeaujolaisSuspEntreesTravailFacon>();

        /// <summary>
        /// DataContractSerializer builds objects without running initializers, so a list member
        /// missing from data contract input stays null rather than empty.
        /// </summary>
        [DataMember]
        [XmlElement("retour-distillation", Order = 21)]
        public List<EchangeBeaujolaisSuspEntreesDistillation> RetourDistillation { get; private set; } = new List<EchangeBeaujolaisSuspEntreesDistillation>();
    }
}
