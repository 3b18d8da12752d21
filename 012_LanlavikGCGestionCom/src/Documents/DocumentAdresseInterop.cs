/*
 * Flat address record for XML exchange: XmlSerializer writes each public property as a child
 * element named after it, and leaves out any null string instead of writing an empty element.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentAdresseInterop
    {
        /// <summary>
        /// Guid is a value type, so this element is always written, as Guid.Empty if it was never
        /// set.
        /// </summary>
        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public String Titre { get; set; }

        [XmlElement]
        public String Nom { get; set; }

        [XmlElement]
        public String Prenom { get; set; }

        [XmlElement]
        public String Libelle { get; set; }

        [XmlElement]
        public String CodePostal { get; set; }

        [XmlElement]
        public String Ville { get; set; }

        [XmlElement]
        public String Pays { get; set; }

        [XmlElement]
        public String Telephone1 { get; set; }

        [XmlElement]
        public String Telephone2 { get; set; }

        [XmlElement]
        public String Telephone3 { get; set; }

        [XmlElement]
        public String Fax1 { get; set; }

        [XmlElement]
        public String Fax2 { get; set; }

        [XmlElement]
        public String Email { get; set; }

        [XmlElement]
        public String Complement { get; set; }
    }
}
