/*
 * A data contract carrying a document's delivery information: shipment number, delivery remarks,
 * preparation instructions and a multi-document pallet flag.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentLivraison
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public int NrExpedition { get; set; }

        [DataMember]
        public string RemarquesLivraison { get; set; }

        [DataMember]
        public string ConsignesPreparation { get; set; }

        [DataMember]
        public bool EstPaletteMultiDoc { get; set; }
    }
}
