/*
 * Flat data contract of six members: the integer Nr, the strings Repre, Clien, Artic and
 * BaseCommi, and TxCommi stored as a single-precision float.
 */
using System;

using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    [DataContract]
    public class CommiArt
    {
        [DataMember]
        public int Nr { get; set; }

        [DataMember]
        public string Repre { get; set; }

        [DataMember]
        public string Clien { get; set; }

        [DataMember]
        public string Artic { get; set; }

        [DataMember]
        public float TxCommi { get; set; }

        [DataMember]
        public string BaseCommi { get; set; }
    }
}
