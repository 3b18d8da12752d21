/*
 * Wine product details for a Concerto document: origin and destination countries, a manipulation
 * list, and category and zone codes. Each code exists as a nullable enum hidden from XML and as a
 * string written as an XML attribute.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Concerto.Tech;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    [DataContract]
    public class ProduitVinicoleConcerto
    {
        [DataMember]
        public PaysType PaysTiersOrigine { get; set; }
        [DataMember]
        public PaysType PaysTiersDestination { get; set; }
        /// <summary>
        /// Written as repeated Manipulation elements with no wrapper.
        /// </summary>
        [DataMember]
        [XmlElement("Manipulation")]
        public List<ManipulationConcerto> ListeManipulations { get; set; }
        /// <summary>
        /// Nothing here links Categorie to CategorieStr or CodeZoneViti to CodeZoneVitiStr; unlike
        /// OrgaTransportConcerto, each is stored as given.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public CategProduitVinicoleEnum? Categorie { get; set; }
        [XmlAttribute("categorie")]
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M07")]
        public string CategorieStr { get; set; }
        [XmlIgnore]
        [DataMember]
        public ZoneElevageEnum? CodeZoneViti { get; set; }
        [XmlAttribute("codeZoneViti")]
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M08")]
        public string CodeZoneVitiStr { get; set; }
        [XmlAttribute("codeInterpro")]
        [DataMember]
        public string CodeInterpro { get; set; }
        
    }    
}
