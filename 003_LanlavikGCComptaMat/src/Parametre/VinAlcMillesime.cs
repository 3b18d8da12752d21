/*
 * Serializable degree value for a VinAlc and an optional MillesimeId. Both ids carry the Key
 * attribute.
 */
using System;

using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class VinAlcMillesime
    {
        [DataMember]
        [Key]
        public Guid  VinAlcId { get; set; }

        [DataMember]
        [Key]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public double Degre { get; set; }
    }
}
