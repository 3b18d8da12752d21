/*
 * Describes one CRD stock entry for the Bourgogne format in the HELIX XML namespace: a
 * CategorieFiscale, a TypeCapsuleCrd and a list of centilisation entries.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    [Serializable]
    [DataContract]
    [XmlType(AnonymousType = true, Namespace = "HELIX")]
    public class DRMDematVinDRMStockCrdDetail
    {
        [DataMember]
        [XmlElement("categorie_fiscale", Order = 1)]
        public CategorieFiscale CategorieFiscale { get; set; }

        [DataMember]
        [XmlElement("type_capsule", Order = 2)]
        public TypeCapsuleCrd TypeCapsule { get; set; }


        private List<CentilisationCompteCrdType> _centilisations = new List<CentilisationCompteCrdType>();
        /// <summary>
        /// XmlArray with XmlArrayItem wraps the items, so three entries give one centilisations
        /// element with three centilisation children. A non-null empty list still writes an empty
        /// centilisations element.
        /// </summary>
        [DataMember]
        [XmlArray("centilisations", Order = 3)]
        [XmlArrayItem("centilisation")]
        public List<CentilisationCompteCrdType> Centilisations
        {
            get { return _centilisations; }
            private set { _centilisations = value; }
        }
    }
}
