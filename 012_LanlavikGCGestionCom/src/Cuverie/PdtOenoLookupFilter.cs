// Missing from the first commit, written from its caller (part 006 ProduitOenologiqueDAL): the ids the
// oenological products looked up are limited to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    public partial class PdtOenoLookupFilter
    {
        [DataMember]
        public List<Guid> ListePdtOenoId { get; set; }
    }
}
