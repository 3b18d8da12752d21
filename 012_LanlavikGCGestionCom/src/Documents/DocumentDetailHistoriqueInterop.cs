/*
 * XML-serializable mirror of DocumentDetailHistorique with the same five members and types, so
 * values copy across one to one.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailHistoriqueInterop
    {
        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public Guid DocumentDetailId { get; set; }

        [XmlElement]
        public String OrigineNrDoc { get; set; }

        [XmlElement]
        public String OrigineTypeDoc { get; set; }

        [XmlElement]
        public Int32 OrigineNrLigne { get; set; }
    }
}
