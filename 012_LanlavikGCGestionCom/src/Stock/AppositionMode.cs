// Missing from the first commit, written from its callers (the GestionCom stock services and
// screens): a way of applying the capsule, read from GCGestCom.AppositionMode.
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class AppositionMode
    {
        [DataMember, Key]
        public String Id { get; set; }

        [DataMember]
        public String Libelle { get; set; }
    }
}
