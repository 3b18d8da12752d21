// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file, a Barrique with the line number and the codes of what it refers to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class BarriqueImportee : Barrique
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string EntrepriseCode { get; set; }

        [DataMember]
        public string LieuCode { get; set; }

        [DataMember]
        public string BatimentCode { get; set; }

        [DataMember]
        public string FournisseurCode { get; set; }

        [DataMember]
        public string ModeleBarriqueCode { get; set; }
    }
}
