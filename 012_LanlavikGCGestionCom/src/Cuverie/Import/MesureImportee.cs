// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file, a Mesure with the line number and the codes of what it refers to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Analyses;

namespace Lanlavik.GC.Cuverie.Import
{
    [DataContract]
    public partial class MesureImportee : Mesure
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public DateTime DateSaisie { get; set; }

        [DataMember]
        public string Observation { get; set; }

        [DataMember]
        public string CodeContenant { get; set; }

        [DataMember]
        public string CodeCollaborateur { get; set; }
    }
}
