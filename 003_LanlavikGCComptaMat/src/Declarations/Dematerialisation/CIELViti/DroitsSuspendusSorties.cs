/*
 * Lists the sorties-periode children of DroitsSuspendus: ventes-france-crd-suspendus as a
 * SortiesAnnualisees block, ventes-france-crd-acquittes as a flagged decimal, and
 * sorties-sans-paiement-droits as a nested block.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [DataContract]
    public class DroitsSuspendusSorties
    {

        /// <summary>
        /// Unlike the next decimal, this is a complex SortiesAnnualisees element with no Specified
        /// flag. It is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ventes-france-crd-suspendus", Order = 1)]
        [DataMember]
        public SortiesAnnualisees VentesFranceCRDSuspendus { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ventes-france-crd-acquittes", Order = 2)]
        [DataMember]
        public decimal VentesFranceCRDAcquittes { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VentesFranceCRDAcquittesSpecified { get; set; }

        /// <summary>
        /// A null value leaves sorties-sans-paiement-droits out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("sorties-sans-paiement-droits", Order = 3)]
        [DataMember]
        public DroitsSuspendusSortiesSansPaiementDroits SortiesSansPaiementDroits { get; set; }
    }
}
