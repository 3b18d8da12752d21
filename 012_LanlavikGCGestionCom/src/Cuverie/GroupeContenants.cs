// Missing from the first commit, written from its callers: a group of containers.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class GroupeContenants : IContenantBase
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public Guid? EntrepriseId { get; set; }

        [DataMember]
        public Guid? LieuId { get; set; }

        [DataMember]
        public TypeContenantEnum TypeContenantId { get; set; }

        [DataMember]
        public string Observations { get; set; }

        [DataMember]
        public bool EstSurUnPlan { get; set; }
    }
}
