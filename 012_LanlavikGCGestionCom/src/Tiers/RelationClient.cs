/*
 * Client relation shaped for XmlSerializer through XmlElement attributes, not for a data contract.
 * Sens and TypeRelation are raw ints rather than enums, so any integer value is accepted.
 */
using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class RelationClient
    {
        [XmlElement]
        public Guid Id { get; set; }

        [XmlElement]
        public string Code { get; set; }

        [XmlElement]
        public string Libelle { get; set; }

        [XmlElement]
        public int Sens { get; set; }

        [XmlElement]
        public int TypeRelation { get; set; }

        [XmlElement]
        public DateTime Date { get; set; }

        [XmlElement]
        public string Moyen { get; set; }

        [XmlElement]
        public string Sujet { get; set; }
    }
}
