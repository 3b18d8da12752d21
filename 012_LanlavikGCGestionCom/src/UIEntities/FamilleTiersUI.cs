// GC's own UI entity (Lanlavik GC client): the data that the FamilleTiers screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class FamilleTiersUI
    {
        public FamilleTiers FamilleTiers { get; set; }
        public List<Lanlavik.GC.GestionCom.Documents.TaxeUI> Taxes { get; set; } = new List<Lanlavik.GC.GestionCom.Documents.TaxeUI>();
        public List<EntrepriseFacturante> Entreprises { get; set; } = new List<EntrepriseFacturante>();
        public List<FormeDocumentTiersUI> FormesDocumentsUI { get; set; } = new List<FormeDocumentTiersUI>();
    }
}
