// GC's own UI entity (Lanlavik GC client): what the grouped update of customers or suppliers is opened on, written from its
// callers in part 015 (the customer and supplier works modules fill it, the grouped update's form reads it): the kind of
// third parties and their ids.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ParamMajGroupeeClientFournisseur
    {
        private readonly List<Guid> _listeTiersId = new List<Guid>();

        public TypeTiersEnum TypeTiers { get; set; }

        public List<Guid> ListeTiersId { get { return _listeTiersId; } }
    }
}
