/*
 * Serializable link from a VinAlc to one EntrFiscId, with an optional DtFinProduction that is left
 * null when unset.
 */
using System;

using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class VinAlcEntrFisc
    {
        [DataMember(Order = 0)]
        [Key]
        public Guid EntrFiscId { get; set; }

        [DataMember(Order = 1)]
        public DateTime? DtFinProduction { get; set; }

    }
}
