// Missing from the first commit, written from its callers: the unit setting of the contents: the unit, its code, label, number format and decimals.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [DataContract]
    public partial class ParamUniteContenu
    {
        [DataMember]
        public UniteContenuEnum UniteContenu { get; set; }

        [DataMember]
        public string CodeUniteContenu { get; set; }

        [DataMember]
        public string LibelleUniteContenu { get; set; }

        [DataMember]
        public string FormatQuantiteContenu { get; set; }

        [DataMember]
        public int NbDecimales { get; set; }

        [DataMember]
        public Guid UniteId { get; set; }
    }
}
