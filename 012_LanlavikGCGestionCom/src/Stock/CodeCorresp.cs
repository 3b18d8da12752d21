/*
 * Maps a GC code, keyed by a Guid and an optional number together, to its correspondence code
 * CodeCorres.
 */
using System.Runtime.Serialization;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class CodeCorresp
    {
        [DataMember, Lanlavik.Data.Key()]
        public Guid CodeGCGuid { get; set; }
        [DataMember, Lanlavik.Data.Key()]
        public Decimal? CodeGCNum { get; set; }
        [DataMember]
        public string CodeCorres { get; set; }
    }
}
