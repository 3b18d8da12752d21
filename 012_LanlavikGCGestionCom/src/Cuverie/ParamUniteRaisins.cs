// Missing from the first commit, written from its callers: the unit setting of the grapes: the unit, its code, label, number format and decimals.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamUniteRaisins
    {
        [DataMember]
        public UniteContenuEnum UniteRaisins { get; set; }

        [DataMember]
        public string CodeUniteRaisins { get; set; }

        [DataMember]
        public string LibelleUniteRaisins { get; set; }

        [DataMember]
        public string FormatQuantiteRaisins { get; set; }

        [DataMember]
        public int NbDecimales { get; set; }

        [DataMember]
        public Guid UniteId { get; set; }
    }
}
