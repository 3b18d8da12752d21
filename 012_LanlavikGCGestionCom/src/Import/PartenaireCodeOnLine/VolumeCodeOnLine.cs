/*
 * Pairs a measurement unit code with a net content amount, read from the camelCase keys named
 * below.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class VolumeCodeOnLine
    {
        [DataMember(Name = "measurementUnitCode")]
        public string Unite { get; set; }

        [DataMember(Name = "netContent")]
        public decimal Volume { get; set; }
    }
}
