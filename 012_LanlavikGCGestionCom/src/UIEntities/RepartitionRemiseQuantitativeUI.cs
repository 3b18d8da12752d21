// GC's own UI entity (Lanlavik GC client): the data that the RepartitionRemiseQuantitative screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative
{
    public partial class RepartitionRemiseQuantitativeUI
    {
        public System.Guid TiersLivreId { get; set; }
        public string CodeCategorieTarifaire { get; set; }
        public ExpeditionCst.TypeChoixAffectationRemiseEnum TypeAffectation { get; set; }
        public System.Nullable<double> QuantiteTotaleRemisable { get; set; }
        public System.Nullable<decimal> MontantTotalLignesRemisables { get; set; }
        public System.Nullable<decimal> MontantRemise { get; set; }
        public DocumentCst.TypeFacturationEnum TypeFacturation { get; set; }
        public List<RepartitionRemiseQuantitativeDetailUI> Details { get; set; } = new List<RepartitionRemiseQuantitativeDetailUI>();
    }
}
