// Missing from the first commit, written from its callers: the filter of the equipment lookup.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class MaterielLookupFilter
    {
        [DataMember]
        public List<Guid> MaterielsAIgnorer { get; set; } = new List<Guid>();

        [DataMember]
        public List<string> TypesMateriels { get; set; } = new List<string>();

        [DataMember]
        public Guid? CategorieId { get; set; }

        [DataMember]
        public DateTime? DtAchat { get; set; }

        [DataMember]
        public DateTime? DtReforme { get; set; }
    }
}
