// Missing from the first commit, written from its callers (part 006 InventaireDAL, InventaireService): the criteria of a
// load of the cellar's content lines: the date of the inventory and how container groups are shown.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [DataContract]
    public partial class ContenuListeLookupFilter
    {
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public FiltreGroupeContenantEnum FiltreGroupeContenant { get; set; }
    }
}
