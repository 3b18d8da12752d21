/*
 * Serializable record of two free-text strings, ContreEtiquette and Destination, keyed by a Guid
 * Id.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class MvtStockInstruction
    {
        [DataMember]
        public string ContreEtiquette { get; set; }

        [DataMember]
        public string Destination { get; set; }

        [Key, DataMember]
        public Guid Id { get; set; }
    }
}
