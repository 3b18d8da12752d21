/*
 * Describes the top-level shape of a recapitulative declaration for both XmlSerializer and
 * DataContractSerializer. It holds a declarant, a period and a flag, then the DroitsSuspendus,
 * DroitsAcquittes and StockReserve sections, then three repeated lists. Order 1 to 9 fixes the
 * sequence in which XmlSerializer writes the elements. DataContractSerializer ignores that Order
 * and sorts DataMember members alphabetically. Nothing here validates or computes values: callers
 * build the object graph and pass it to a serializer.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;



    [Serializable()]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DeclarationRecapitulative
    {

        /// <summary>
        /// A null reference here, or in Periode or any of the three section properties, makes
        /// XmlSerializer leave the element out rather than write an empty one.
        /// </summary>
        [DataMember]
        [XmlElement("identification-declarant", Order = 1)]
        public IdentificationDeclarant IdentificationDeclarant
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("periode", Order = 2)]
        public Periode Periode
        {
            get;
            set;
        }

        /// <summary>
        /// A bool with no Specified companion is always written, so false gives
        /// &lt;declaration-neant&gt;false&lt;/declaration-neant&gt;, never an absent element.
        /// </summary>
        [DataMember]
        [XmlElement("declaration-neant", Order = 3)]
        public bool DeclarationNeant
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("droits-suspendus", Order = 4)]
        public DroitsSuspendus DroitsSuspendus
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("droits-acquittes", Order = 5)]
        public DroitsAcquittes DroitsAcquittes
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("stock-reserve", Order = 6)]
        public StockReserve StockReserve
        {
            get;
            set;
        }

        /// <summary>
        /// XmlElement on a List without XmlArray writes each item as a sibling compte-crd element
        /// with no wrapper, and an empty list writes nothing. Because the setter is private,
        /// XmlSerializer fills the list by adding to the one returned by the getter.
        /// </summary>
        [DataMember]
        [XmlElement("compte-crd", Order = 7)]
        public List<CompteCRD> CompteCRD
        {
            get
            {
                return _compteCRD;
            }
            private set
            {
                _compteCRD = value;
            }
        }
        [DataMember]
        [XmlElement("document-accompagnement", Order = 8)]
        public List<DocumentAccompagnement> DocumentAccompagnement
        {
            get
            {
                return _documentAccompagnement;
            }
            private set
            {
                _documentAccompagnement = value;
            }
        }
        [DataMember]
        [XmlElement("releve-non-apurement", Order = 9)]
        public List<ReleveNonApurement> ReleveNonApurement
        {
            get
            {
                return _releveNonApurement;
            }
            private set
            {
                _releveNonApurement = value;
            }
        }
        #region Variables
        /// <summary>
        /// The initializers give each new instance empty lists, so callers can Add without
        /// allocating. DataContractSerializer does not run initializers when reading, so the lists
        /// it produces come only from the serialized data.
        /// </summary>
        private System.Collections.Generic.List<ReleveNonApurement> _releveNonApurement = new System.Collections.Generic.List<ReleveNonApurement>();
        private System.Collections.Generic.List<DocumentAccompagnement> _documentAccompagnement = new System.Collections.Generic.List<DocumentAccompagnement>();
        private System.Collections.Generic.List<CompteCRD> _compteCRD = new System.Collections.Generic.List<CompteCRD>();

        #endregion
    }
}
