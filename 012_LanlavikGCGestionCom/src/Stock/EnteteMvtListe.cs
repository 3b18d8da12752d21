/*
 * Light row for listing movement headers, holding the key, piece number, label, date and the
 * application the entry came from, serialized through its DataContract members.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class EnteteMvtListe
    {
        [DataMember]
        public ERPApplicationEnum AppliOrigineSaisie { get; set; }

        [Key]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int NrPiece { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public DateTime Dt { get; set; }  
    }
}
