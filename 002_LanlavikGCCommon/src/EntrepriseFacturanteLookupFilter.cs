/*
 * Data contract carrying two optional lookup criteria, a mode value and a depot identifier, both
 * nullable.
 */
using Lanlavik.GC.Common;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    [DataContract]
    public class EntrepriseFacturanteLookupFilter
    {
        [DataMember]
        public CommonCst.ModeSocieDepotEmpltEnum? Mode { get; set; }

        [DataMember]
        public Guid? DepotId { get; set; }
    }
}
