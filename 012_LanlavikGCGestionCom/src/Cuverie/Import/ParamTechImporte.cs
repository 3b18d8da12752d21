// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class ParamTechImporte
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public TypeParamTechEnum TypeParamTech { get; set; }
    }
}
