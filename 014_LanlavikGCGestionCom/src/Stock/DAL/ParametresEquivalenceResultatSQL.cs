// Missing from the first commit, written from its caller (ImpressionStockDAL): the names of the result
// columns of the stock printout's query, as the same DAL and part 013's GenerateurImpressionStockAvanceRules
// spell them ("StockDebutMvt", "StockFinMvt" and their pure-alcohol forms).
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static class ParametresEquivalenceResultatSQL
    {
        public static class Stock
        {
            public const string StockDebutMvt = "StockDebutMvt";
            public const string StockFinMvt = "StockFinMvt";
            public const string StockDebutMvtLAP = "StockDebutMvtLAP";
            public const string StockFinMvtLAP = "StockFinMvtLAP";
        }
    }
}
