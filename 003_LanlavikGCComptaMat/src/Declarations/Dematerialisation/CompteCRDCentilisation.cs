/*
 * Holds the capsule counts for one bottle size inside a capsule account: opening stock, entries,
 * exits and closing stock as elements, with the size and the bib flag as XML attributes. Elements
 * are written by Order 1 to 4, so stock-debut-periode comes first even though it is declared
 * later.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class CompteCRDCentilisation {
        [System.Xml.Serialization.XmlElementAttribute("entrees-capsules", Order=2)]
        [DataMember]
        public Entreescapsules EntreesCapsules { get; set; }
        
        [System.Xml.Serialization.XmlAttributeAttribute("bib")]
        [DataMember]
        public bool EstBib { get; set; }

        /// <summary>
        /// XmlSerializer writes the bib attribute only when this is true, and sets it when reading
        /// finds the attribute; with it false, EstBib is left out even when EstBib is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool EstBibSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("sorties-capsules", Order=3)]
        [DataMember]
        public Sortiescapsules SortiesCapsules { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order=1)]
        [DataMember]
        public int StockDebutPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order=4)]
        [DataMember]
        public int StockFinPeriode { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("volume")]
        [DataMember]
        public CentilisationEnum Volume { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("volumePersonnalise")]
        [DataMember]
        public decimal VolumePersonnalise { get; set; }

        /// <summary>
        /// Same rule for volumePersonnalise, and VolumeSpecified below does the same for volume;
        /// for example, VolumePersonnalise 0.75 with this flag false writes no volumePersonnalise
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VolumePersonnaliseSpecified { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VolumeSpecified { get; set; }
    }
}
