// Missing from the first commit, written from its callers: the number a supplier has at its trade body.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class FournisseurInterprofession
    {
        [DataMember]
        public Guid? TiersId { get; set; }

        [DataMember]
        public string NumInterprofession { get; set; }
    }
}
