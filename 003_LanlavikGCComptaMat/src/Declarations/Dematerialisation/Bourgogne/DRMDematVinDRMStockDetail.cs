/*
 * Describes one stock line for the Bourgogne format: a product identity plus opening and closing
 * volumes, all in the HELIX XML namespace. ProduitType is a named XML type, while
 * DRMDematVinDRMStockDetail is anonymous. Every value-type member is always written, since none
 * has a Specified flag.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{
    [Serializable]
    [DataContract]
    [XmlType(AnonymousType = true, Namespace = "HELIX")]
    public class DRMDematVinDRMStockDetail
    {
        [DataMember]
        [XmlElement("produit", Order = 1)]
        public ProduitType Produit { get; set; }

        [DataMember]
        [XmlElement("volume_debut", Order = 2)]
        public decimal VolumeDebut { get; set; }

        [DataMember]
        [XmlElement("volume_fin", Order = 3)]
        public decimal VolumeFin { get; set; }
    }

    [Serializable]
    [DataContract]
    [XmlType(Namespace = "HELIX")]
    public class ProduitType
    {
        [DataMember]
        [XmlElement("code_bivb", Order = 1)]
        public string CodeBivb { get; set; }

        /// <summary>
        /// Millesime is an int with no Specified flag, so it cannot be left out: an unset Millesime
        /// is written as &lt;millesime&gt;0&lt;/millesime&gt;.
        /// </summary>
        [DataMember]
        [XmlElement("millesime", Order = 2)]
        public int Millesime { get; set; }

        [DataMember]
        [XmlElement("mention_valorisante", Order = 3)]
        public string MentionValorisante { get; set; }

        [DataMember]
        [XmlElement("degre_alcoolique", Order = 4)]
        public decimal DegreAlcoolique { get; set; }
    }
}
