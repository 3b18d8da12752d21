// Missing from the first commit, written from its callers (IContenuRules, TraçabiliteRules): what a content and a listed
// content share (quantities, price, free zones, passage times).
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public interface IContenu
    {
        Guid Id { get; }
        DateTime DtCreation { get; }
        decimal QuantiteInitiale { get; set; }
        decimal QuantiteEcartTotale { get; set; }
        decimal QuantiteMvtStockTotale { get; set; }
        double? Prix { get; set; }
        Guid? ZoneLibre1Id { get; set; }
        Guid? ZoneLibre2Id { get; set; }
        Guid? ZoneLibre3Id { get; set; }
        Guid? ZoneLibre4Id { get; set; }
        Guid? ZoneLibre5Id { get; set; }
        List<TempsPassage> TempsPassages { get; }
    }
}
