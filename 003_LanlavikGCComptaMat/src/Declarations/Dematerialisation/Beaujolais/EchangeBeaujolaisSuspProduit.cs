/*
 * Maps one suspended product to XML in the echange-beaujolais/1.0 namespace: identifying text, a
 * gated TAV, vintage and opening and closing stock, then one centilisation-produit-suspendus
 * element per packaging entry. Each packaging entry carries its own entries and exits. VinAlc
 * rides along in data contract serialization but never appears in the XML.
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
    public class EchangeBeaujolaisSuspProduit
    {
        #region "Propriétés de la classe (serialisees)"

        [XmlElement("code-inao", Order = 1)]
        [DataMember]
        public string CodeINAO { get; set; }

        [XmlElement("libelle-personnalise", Order = 2)]
        [DataMember]
        public string LibellePersonnalise { get; set; }

        /// <summary>
        /// Premix, Millesime and both stock amounts have no Specified twin, so they are always
        /// written, even as false or 0.
        /// </summary>
        [XmlElement("premix", Order = 3)]
        [DataMember]
        public bool Premix { get; set; }

        [XmlElement("libelle-fiscal", Order = 4)]
        [DataMember]
        public string LibelleFiscal { get; set; }

        [XmlElement("tav", Order = 5)]
        [DataMember]
        public decimal TAV { get; set; }

        /// <summary>
        /// Only tav is optional among the value types here, and it is written only when this is
        /// true.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool TAVSpecified { get; set; }

        [XmlElement("millesime", Order = 6)]
        [DataMember]
        public int Millesime { get; set; }

        [XmlElement("stock-debut-periode", Order = 7)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }

        [XmlElement("stock-fin-periode", Order = 8)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }

        /// <summary>
        /// Repeated without a wrapper element. The list exists from construction and is filled
        /// through its getter, since the setter is private.
        /// </summary>
        [DataMember]
        [XmlElement("centilisation-produit-suspendus", Order = 9)]
        public List<EchangeBeaujolaisSuspProduitCentilisation> CentilisationProduitSuspendus { get; private set; } = new List<EchangeBeaujolaisSuspProduitCentilisation>();

        #endregion

        #region "Roperties de la classe (non serialisees)"

        /// <summary>
        /// XmlIgnore keeps this out of the XML, while DataMember still includes it in data contract
        /// serialization.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public Parametre.VinAlc VinAlc { get; set; }

        #endregion
    }
}
