/*
 * Root of the interprofession message. XmlSerializer maps it to message-interprofession with no
 * namespace and writes the issuing body's SIREN, then the recap declaration.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Message échange CIVD
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("message-interprofession", IsNullable=false)]
    [DataContract]
    [Serializable]
    public class MessageInterprofession
    {
        /// <summary>
        /// Identification de la société d'interprofession émettrice
        /// </summary>
        [XmlElement("siren-interprofession", Order=1)]
        [DataMember]
        public string SirenInterprofession
        {
            // A null value omits siren-interprofession.
            get; set;
        }

        /// <summary>
        /// Données détaillées de DeclarationRecapitulative
        /// </summary>
        [XmlElement("declaration-recapitulative", Order=2)]
        [DataMember]
        public DeclarationRecapitulative DeclarationRecapitulative
        {
            // A null declaration leaves declaration-recapitulative out, so only the SIREN remains
            // under the root.
            get; set;
        }
    }
}
