/*
 * Summary row of an inventory for listing: identifier, piece number, date and comment, serialized
 * under their property names.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class InventaireListe
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public int NrPiece { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
    }
}
