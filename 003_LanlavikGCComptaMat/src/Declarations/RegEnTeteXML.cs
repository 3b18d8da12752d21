/*
 * Carries the identification and period shared by the registers, and each register class holds it
 * as its EnTete member. It has no XmlRoot, so XmlSerializer names its element after the holding
 * property, EnTete, and writes all seven values as attributes of that element. Null strings are
 * left out, while both dates are always written.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    public class RegEnTeteXML
    {
        #region Propriétés

        [XmlAttribute]
        [DataMember]
        public string Entreprise { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Titre { get; set; }

        [XmlAttribute]
        [DataMember]
        public string Declaration { get; set; }

        [XmlAttribute]
        [DataMember]
        public string NIF { get; set; }

        [XmlAttribute]
        [DataMember]
        public string CAE { get; set; }

        /// <summary>
        /// DateTime attributes are written in xs:dateTime form, so a reader must parse them in that
        /// form rather than with local culture settings.
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public DateTime DateDebutDeclaration { get; set; }

        [XmlAttribute]
        [DataMember]
        public DateTime DateFinDeclaration { get; set; }

        #endregion
    }
}
