// Missing from the first commit, written from its callers: a grape variety and its grape type.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Cepage
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string TypeRaisinId { get; set; }

        [DataMember]
        public int? CepageRefId { get; set; }
    }
}
