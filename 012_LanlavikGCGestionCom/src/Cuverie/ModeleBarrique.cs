// Missing from the first commit, written from its callers: a barrel model (code, designation, capacity, burnt head).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ModeleBarrique
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Designation { get; set; }

        [DataMember]
        public decimal Capacite { get; set; }

        [DataMember]
        public bool? FondBrule { get; set; }

        [DataMember]
        public Guid? FournisseurId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public Guid? OrigineBoisId { get; set; }

        [DataMember]
        public Guid? TypeBoisId { get; set; }

        [DataMember]
        public Guid? TypeChauffeId { get; set; }

        [DataMember]
        public Guid? TypeGrainId { get; set; }
    }
}
