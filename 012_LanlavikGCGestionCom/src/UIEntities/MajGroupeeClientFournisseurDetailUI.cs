// GC's own UI entity (Lanlavik GC client): the data that the MajGroupeeClientFournisseurDetail screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class MajGroupeeClientFournisseurDetailUI
    {
        public System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum> GroupeId { get; set; }
        public string Kind { get; set; }
        public string Libelle { get; set; }
        public string LibelleDynamique { get; set; }
        public GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail MajGroupeeClientFournisseurValeur { get; set; }
        public GC.GestionCom.Tiers.TypeTiersEnum TypeTiers { get; set; }
        public GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum TypeValeurUtilise { get; set; }
        public System.Guid IdFictifOutils { get; set; }
    }
}
