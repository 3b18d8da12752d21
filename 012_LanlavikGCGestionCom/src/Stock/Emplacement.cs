/*
 * Names one storage location inside a depot, linked by DepotId; Depot.Emplacements holds objects
 * of this type.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Emplacement
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public String Libelle { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
    }
}
