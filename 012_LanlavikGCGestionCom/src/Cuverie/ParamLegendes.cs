// Missing from the first commit, written from its callers (part 006 ParamLegendesDAL and services).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamLegendes
    {
        [DataMember]
        public bool VoirNiveauRemplissage { get; set; }
    }
}
