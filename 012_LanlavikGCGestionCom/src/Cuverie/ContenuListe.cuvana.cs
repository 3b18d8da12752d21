// Missing from the first commit, written from its callers (part 013's GroupeMesuresRules, part 006's InventaireDAL
// reader): when a listed content was filled.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListe
    {
        [DataMember]
        public DateTime DtCreation { get; set; }

        [DataMember]
        public DateTime? HeureCreation { get; set; }
    }
}
