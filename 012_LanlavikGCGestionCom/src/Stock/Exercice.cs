/*
 * Describes a period for one company by code, with start and end dates; unlike most classes here,
 * its Id carries no Key attribute.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Exercice
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid SocieteId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public DateTime DtDebut { get; set; }

        [DataMember]
        public DateTime DtFin { get; set; }   
    }
}
