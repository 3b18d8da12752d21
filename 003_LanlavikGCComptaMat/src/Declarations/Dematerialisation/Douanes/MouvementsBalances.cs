/*
 * Describes a customs stock-movement balance whose root element is mouvements-balances, as an
 * object graph for XmlSerializer and DataContractSerializer. It holds a taxation period, the
 * liable party's identifier, and then lists of duty-paid products, duty-suspended products, CRD
 * accounts, accompanying documents and non-clearance records. The five lists start empty from
 * field initializers. They are exposed through getters with private setters, so callers fill them
 * by adding items instead of assigning new lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("mouvements-balances", IsNullable = false)]
    [System.Runtime.Serialization.DataContractAttribute()]  
    public class MouvementsBalances
    {
        /// <summary>
        /// Field initializers run on construction and on XmlSerializer deserialization.
        /// DataContractSerializer creates the object without running them, so after that kind of
        /// deserialization, a list that the payload omits can be null.
        /// </summary>
        private List<ProduitDroitsAcquittes> _droitsAcquittes = new List<ProduitDroitsAcquittes>();
        private List<ProduitDroitsSuspendus> _droitsSuspendus = new List<ProduitDroitsSuspendus>();
        private List<ReleveNonApurement> _releveNonApurement = new List<ReleveNonApurement>();
        private List<DocumentAccompagnement> _documentAccompagnement = new List<DocumentAccompagnement>();
        private List<CompteCRD> _compteCRD = new List<CompteCRD>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("periode-taxation", Order = 1)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public PeriodeTaxation PeriodeTaxation { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("identification-redevable", Order = 2)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public string IdentificationRedevable { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("droits-acquittes", Order = 3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public List<ProduitDroitsAcquittes> DroitsAcquittes
        {
            // XmlArray with XmlArrayItem places every item inside one droits-acquittes wrapper as
            // a produit element. An empty list still writes an empty wrapper element, while a null
            // list writes none. On deserialization, parsed items are added to the list this getter
            // returns.
            get
            {
                return _droitsAcquittes;
            }
            private set { _droitsAcquittes = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("droits-suspendus", Order = 4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public List<ProduitDroitsSuspendus> DroitsSuspendus
        {
            get
            {
                return _droitsSuspendus;
            }
            private set { _droitsSuspendus = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("releve-non-apurement", Order = 8)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public List<ReleveNonApurement> ReleveNonApurement
        {
            // This list uses XmlElement instead of XmlArray. Each item becomes its own
            // releve-non-apurement element directly under the root, with no wrapper, and an empty
            // list writes nothing.
            get
            {
                return _releveNonApurement;
            }
            private set { _releveNonApurement = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("document-accompagnement", Order = 7)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public List<DocumentAccompagnement> DocumentAccompagnement
        {
            // Element sequence comes from the Order values, not from declaration order. So
            // document-accompagnement (7) is written after compte-crd (6) and before
            // releve-non-apurement (8), even though it is declared between them.
            get
            {
                return _documentAccompagnement;
            }
            private set { _documentAccompagnement = value; }

        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("compte-crd", Order = 6)]
        [System.Runtime.Serialization.DataMemberAttribute()]  
        public List<CompteCRD> CompteCRD
        {
            get
            {
                return _compteCRD;
            }
            private set { _compteCRD = value; }
        }
    }
}
