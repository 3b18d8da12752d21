// Missing from the first commit, written from its callers: a unit of the cellar (Cuverie.Unite), the system unit it stands for, its coefficient and weight.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class Unite
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string DonneeSystemeId { get; set; }

        [DataMember]
        public double? Coeff { get; set; }

        [DataMember]
        public double? Poids { get; set; }
    }
}
