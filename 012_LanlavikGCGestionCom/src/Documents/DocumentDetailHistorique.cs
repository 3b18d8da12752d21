/*
 * Records, for one document line identified by DocumentId and DocumentDetailId, the document
 * number, document type and line number stored as its origin.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentDetailHistorique
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid DocumentDetailId { get; set; }

        [DataMember]
        public String OrigineNrDoc { get; set; }

        [DataMember]
        public String OrigineTypeDoc { get; set; }

        [DataMember]
        public Int32 OrigineNrLigne { get; set; }
    }
}
