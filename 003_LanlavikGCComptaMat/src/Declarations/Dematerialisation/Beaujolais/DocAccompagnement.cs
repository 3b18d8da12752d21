using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    /// <summary>
    /// Every Beaujolais type uses the echange-beaujolais/1.0 namespace, so its elements are
    /// qualified in that namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="echange-beaujolais/1.0")]
    [DataContract]
    [Serializable]
    public class DocAccompagnement
    {
        /// <summary>
        /// Type de déclaration ou de justification
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("type-justificatif", Order=1)]
        [DataMember]
        public TypeJustificatif TypeJustificatif
        {
            // An enum with no Specified pair, so type-justificatif is always written, using its
            // default member if none is set.
            get; set;
        }

        /// <summary>
        /// Numéro du justificatif à la base des prélèvements par replacement
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("numero-justificatif", Order=2)]
        [DataMember]
        public string NumeroJustificatif
        {
            get; set;
        }

        /// <summary>
        /// Numéro d'accise destinataire
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("numero-accise-destinataire", Order=3)]
        [DataMember]
        public string NumeroAcciseDestinataire
        {
            get; set;
        }
    }
}
