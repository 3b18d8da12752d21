/*
 * The customer's order reference and order date for a document, as a data contract and as an
 * XML-serializable copy.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentInformationEDI
    {
        [DataMember]
        public Guid DocumentId { get; set; }
        [DataMember]
        public string RefClient { get; set; }
        [DataMember]
        public DateTime? DtCmdClient { get; set; }
    }

    public class DocumentInformationEDIInterop
    {
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string RefClient { get; set; }

        /// <summary>
        /// DtCmdClient uses DateTimeInteropNullable here instead of DateTime?, so each conversion
        /// must map between the two types.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Lanlavik.GC.Common.Interop.DateTimeInteropNullable DtCmdClient { get; set; }
    }
}
