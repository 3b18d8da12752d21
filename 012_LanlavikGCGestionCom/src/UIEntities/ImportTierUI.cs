// GC's own UI entity (Lanlavik GC client): the data that the ImportTier screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiers
{
    public partial class ImportTierUI
    {
        public Nullable<int> NumLigne { get; set; }
        public Guid TiersId { get; set; }
        public string TiersCode { get; set; }
        public Nullable<bool> EstIntegre { get; set; }
        public Nullable<bool> EstEnErreur { get; set; }
        public string MessageErreur { get; set; }
        public List<string> ListeProprietesEnErreur { get; set; } = new List<string>();
    }
}
