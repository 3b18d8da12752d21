// Missing from the first commit, written from its callers (part 006 ParamMiseBtDAL and services).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamMiseBt
    {
        [DataMember]
        public bool NumerotationAutomatique { get; set; }
    }
}
