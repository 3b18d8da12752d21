/*
 * Serializable record keyed by a Guid that holds three integer counters. Being value types, the
 * counters each read 0 until set.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class ParamDomaine
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public int CptDAAPrevalide { get; set; }

        [DataMember]
        public int CptDSAPrevalide { get; set; }

        [DataMember]
        public int CptTitreEmpreinte { get; set; }
    }
}
