// GC's own UI entity (Lanlavik GC client): the data that the RepartitionRemiseQuantitativeDetail screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative
{
    public partial class RepartitionRemiseQuantitativeDetailUI
    {
        public System.Guid DocumentId { get; set; }
        public Nullable<double> QuantiteEnUniteRemiseQuant { get; set; }
        public Nullable<decimal> RemiseHT { get; set; }
        public Nullable<decimal> RemiseTTC { get; set; }
        public Nullable<decimal> MontantTotalLignesRemisables { get; set; }
        public TVA TVARemise { get; set; }
        public List<DocumentDetailBase> DocumentDetailsRemisablesQuantitativements { get; set; } = new List<DocumentDetailBase>();
    }
}
