/*
 * Maps a depot to one default location; only DepotId is marked Key, so each depot has a single
 * entry.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class EmplacementDepotDefaut
    {
        [Key]
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid EmplacementId { get; set; }
    }
}
