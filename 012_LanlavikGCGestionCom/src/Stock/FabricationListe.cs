/*
 * Light row for listing production records by id, piece number, date and comment; Int32 is the
 * same type as the int used elsewhere.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class FabricationListe
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public Int32 NrPiece { get; set; }
        [DataMember]
        public DateTime Dt { get; set; }
        [DataMember]
        public string Commentaire { get; set; }
            
    }
}
