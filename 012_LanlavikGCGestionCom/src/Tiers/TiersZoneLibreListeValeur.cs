/*
 * Data contract for one list value, keyed by its Guid Id, holding a Code and Libelle and linked to
 * a parent record through TiersZoneLibreId.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    [DataContract]
    public class TiersZoneLibreListeValeur
    {
        [DataMember]
        public string Code { get; set; }
        [Key, DataMember]
        public Guid Id { get; set; }       
        [DataMember]
        public string Libelle { get; set; }
        [DataMember]
        public Guid TiersZoneLibreId { get; set; }
    }
}
