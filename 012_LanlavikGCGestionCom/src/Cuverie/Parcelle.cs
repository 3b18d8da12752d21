// Missing from the first commit, written from its callers: a vineyard plot and its plantings.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Parcelle
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public List<Encepagement> Encepagements { get; set; } = new List<Encepagement>();

        [DataMember]
        public Guid? ApporteurId { get; set; }
    }
}
