// Missing from the first commit, written from its callers (part 006 ZoneLibreDAL): the category the free-zone values looked up belong to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ValeurZoneLibreLookupFilter
    {
        [DataMember]
        public CategorieZoneLibreEnum CategorieZoneLibre { get; set; }
    }
}
