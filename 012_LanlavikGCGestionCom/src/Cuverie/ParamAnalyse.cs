// Missing from the first commit, written from its callers (part 006 ParamAnalyseDAL and services).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamAnalyse
    {
        [DataMember]
        public Guid? EditionDegustationProfilId { get; set; }
    }
}
