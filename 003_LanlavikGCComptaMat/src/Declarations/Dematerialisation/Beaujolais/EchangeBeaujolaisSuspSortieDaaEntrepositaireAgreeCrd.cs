/*
 * Maps one DAA entry toward an entrepositaire agréé with CRD: a quantity gated by its Specified
 * flag, a FiscaliteCRD string, then an optional accompanying document, in that Order.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspSortieDaaEntrepositaireAgreeCrd
    {
        [XmlElement("quantite-daa-entrepositaire-agree-crd", Order = 1)]
        [DataMember]
        public decimal QuantiteDAAEntrepositaireAgreeCRD { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteDAAEntrepositaireAgreeCRDSpecified { get; set; }

        /// <summary>
        /// This has no Specified twin: null omits fiscalite-crd and any other value writes it.
        /// </summary>
        [XmlElement("fiscalite-crd", Order = 2)]
        [DataMember]
        public string FiscaliteCRD { get; set; }

        [DataMember]
        [XmlElement("document-accompagnement", Order = 3)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
