// Missing from the first commit, written from its caller (part 013 TransfertStockCommercialisableTransformation):
// constants of the transfer to marketable stock.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class TransfertStockCommercialisable
    {
        /// <summary>Lot number given to the entry line when no marketable lot is found. No file shows this value; chosen: its name.</summary>
        public const string TRSFCOMM = "TRSFCOMM";
    }
}
