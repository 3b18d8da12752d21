using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Entrées de retour vin acquitté
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class EchangeBeaujolaisAcqEntreesRetour
    {
        /// <summary>
        /// Quantité de retours acquittés
        /// </summary>
        [XmlElement("quantite-retour-acquitte", Order=1)]
        [DataMember]
        public decimal QuantiteRetourAcquitte
        {
            // Written only when QuantiteRetourAcquitteSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de QuantiteRetourAcquitte
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool QuantiteRetourAcquitteSpecified
        {
            get; set;
        }

        /// <summary>
        /// Observations
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("observations", Order=2)]
        [DataMember]
        public string Observations
        {
            // A null value leaves observations out of the XML.
            get; set;
        }
    }
}
