/*
 * Serializable filter holding a list of warehouse Guids. The list has no initializer, so it stays
 * null until a caller assigns one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class EntrFiscListeFilter
    {
        [DataMember]
        public List<Guid> EntrFiscId { get; set; }
    }
}
