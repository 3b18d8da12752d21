// Missing from the first commit, written from its callers (part 013's import rules, part 006's import services):
// a row read from an import file, a GroupeContenantsMvt with the line number and the codes of what it refers to.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Parametres.Import
{
    [DataContract]
    public partial class GroupeContenantsMvtImporte : GroupeContenantsMvt
    {
        [DataMember]
        public int NumeroLigne { get; set; }

        [DataMember]
        public string CodeGroupeContenant { get; set; }

        [DataMember]
        public string CodeContenant { get; set; }

        [DataMember]
        public string TypeMouvement { get; set; }
    }
}
