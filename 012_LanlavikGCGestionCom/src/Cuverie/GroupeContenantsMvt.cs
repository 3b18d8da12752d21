// Missing from the first commit, written from its callers: a group of containers made for a movement.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class GroupeContenantsMvt
    {
        [DataMember]
        public Guid Id { get; set; }
    }
}
