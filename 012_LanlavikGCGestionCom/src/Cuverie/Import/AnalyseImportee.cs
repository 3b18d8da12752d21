// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file, a Analyse with the line number and the codes of what it refers to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Analyses;

namespace Lanlavik.GC.Cuverie.Import
{
    [DataContract]
    public partial class AnalyseImportee : Analyse
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public List<GroupeMesuresImporte> GroupesMesuresImportes { get; set; } = new List<GroupeMesuresImporte>();
    }
}
