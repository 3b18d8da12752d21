/*
 * Serializable reference entry keyed by an integer id, with a code and a label. INAOAppellation
 * points to it through its nullable EBacchusId.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class EBacchus
    {
        [DataMember]
        [Key]
        public Int32 Id { get; set; }

        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public String Libelle { get; set; }
    }
}
