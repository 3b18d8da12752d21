/*
 * Holds a document's shipping charges in two shapes. DocumentFraisPort is a data contract keyed on
 * the document id, with a typed port mode, amounts before and after tax, and a carrier code.
 * DocumentFraisPortInterop carries the same values for XML serialization.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentFraisPort
    {
        [KeyAttribute]
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public ExpeditionCst.TypePortEnum TypePort { get; set; }

        [DataMember]
        public double PortHT { get; set; }

        [DataMember]
        public double PortTTC { get; set; }

        [DataMember]
        public string CodeTransporteur { get; set; }
    }

    /// <summary>
    /// Here DocumentId and TypePort are strings, not Guid and enum, so moving values to or from
    /// DocumentFraisPort means formatting and parsing them.
    /// </summary>
    public class DocumentFraisPortInterop
    {
        [System.Xml.Serialization.XmlElement]
        public string DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string TypePort { get; set; }

        [System.Xml.Serialization.XmlElement]
        public double PortHT { get; set; }

        [System.Xml.Serialization.XmlElement]
        public double PortTTC { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string CodeTransporteur { get; set; }
    }
}
