/*
 * A string-keyed capsule colour entry with a label, held in ComptaMatDonneesRef.CouleurCapsule.
 */
using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class CouleurCapsule
    {
        [DataMember]
        [Key]
        public string Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
