// Missing from the first commit, written from its callers (IContenuRules1270), modelled on IContenu: what a 1270 content and a
// 1270 listed content share (quantities, passage times).
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public interface IContenu1270
    {
        decimal QuantiteInitiale { get; set; }
        decimal QuantiteEcartTotale { get; set; }
        decimal QuantiteMvtStockTotale { get; set; }
        List<TempsPassage1270> TempsPassages { get; }
    }
}
