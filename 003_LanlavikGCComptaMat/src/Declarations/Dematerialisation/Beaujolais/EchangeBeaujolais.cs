/*
 * Root object of the Beaujolais exchange message. XmlSerializer maps it to the echange-beaujolais
 * element in namespace echange-beaujolais/1.0 and writes its children by Order, not by declaration
 * order: declarant identity, software identification, period, nil-declaration flag, suspended-duty
 * products, paid-duty products, CRD accounts, then the non-discharge statement. Each collection
 * starts as an empty list behind a private setter, so callers fill it through Add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Message échange Beaujolais
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("echange-beaujolais", Namespace="echange-beaujolais/1.0", IsNullable=false)]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolais
    {
        /// <summary>
        /// Identification émetteur
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("identification-logiciel", Order=2)]
        [DataMember]
        public string IdentificationLogiciel
        {
            // Order 2, so this comes out after identification-declarant even though it is declared
            // first; a null string is left out.
            get; set;
        }

        /// <summary>
        /// Déclaration de néant
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("declaration-neant", Order=4)]
        [DataMember]
        public bool DeclarationNeant
        {
            // Has no Specified partner, so declaration-neant is always written, as false when
            // never set.
            get; set;
        }

        private List<EchangeBeaujolaisSuspProduit> _droitsSuspendus = new List<EchangeBeaujolaisSuspProduit>();

        private List<EchangeBeaujolaisAcqProduit> _droitsAcquittes = new List<EchangeBeaujolaisAcqProduit>();

        /// <summary>
        /// Période décennaire
        /// </summary>
        [XmlElement("periode", Order=3)]
        [DataMember]
        public EchangeBeaujolaisPeriode Periode
        {
            get; set;
        }

        /// <summary>
        /// Identification déclarant
        /// </summary>
        [XmlElement("identification-declarant", Order=1)]
        [DataMember]
        public EchangeBeaujolaisIdentification IdentificationDeclarant
        {
            get; set;
        }

        private List<EchangeBeaujolaisRnaDocumentNonApure> _releveDeNonApurement = new List<EchangeBeaujolaisRnaDocumentNonApure>();

        /// <summary>
        /// Données détaillées de DroitsSuspendus
        /// </summary>
        [DataMember]
        [XmlArray("droits-suspendus", Order=5)]
        [XmlArrayItem("produit", IsNullable=false)]
        public List<EchangeBeaujolaisSuspProduit> DroitsSuspendus
        {
            // An empty but non-null list still produces an empty droits-suspendus wrapper element,
            // because XmlArray output depends on the list existing, not on its count.
            get { return _droitsSuspendus; }
            // XmlSerializer cannot use this setter and adds items to the existing list;
            // DataContractSerializer runs no field initializers and assigns the list through it.
            private set { _droitsSuspendus = value; }
        }

        /// <summary>
        /// Données détaillées de DroitsAcquittes
        /// </summary>
        [DataMember]
        [XmlArray("droits-acquittes", Order=6)]
        [XmlArrayItem("produit", IsNullable=false)]
        public List<EchangeBeaujolaisAcqProduit> DroitsAcquittes
        {
            get { return _droitsAcquittes; }
            private set { _droitsAcquittes = value; }
        }

        /// <summary>
        /// Données détaillées de ReleveDeNonApurement
        /// </summary>
        [DataMember]
        [XmlArray("releve-de-non-apurement", Order=8)]
        [XmlArrayItem("document-non-apure", IsNullable=false)]
        public List<EchangeBeaujolaisRnaDocumentNonApure> ReleveDeNonApurement
        {
            get { return _releveDeNonApurement; }
            private set { _releveDeNonApurement = value; }
        }

        /// <summary>
        /// The list is tagged XmlElement rather than XmlArray, so each account becomes a repeated
        /// compte-crd element with no wrapper. The three XmlArray lists put their items inside one
        /// container element.
        /// </summary>
        private List<EchangeBeaujolaisCRD> _compteCRD = new List<EchangeBeaujolaisCRD>();

        /// <summary>
        /// Données détaillées de CompteCRD
        /// </summary>
        [DataMember]
        [XmlElement("compte-crd", Order=7)]
        public List<EchangeBeaujolaisCRD> CompteCRD
        {
            get { return _compteCRD; }
            private set { _compteCRD = value; }
        }
    }
}
