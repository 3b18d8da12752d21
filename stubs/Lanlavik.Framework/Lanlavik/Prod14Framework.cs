// Stand-in for the maker's framework (Lanlavik.MathHelper): whether a quantity is zero at a given number of decimals
// (StockDAL's stock update).
namespace Lanlavik
{
    public static partial class MathHelper
    {
        /// <summary>True when the quantity rounded to that many decimals is zero.</summary>
        public static bool IsDoubleNull(this double value, int decimales)
        {
            return System.Math.Round(value, decimales) == 0d;
        }
    }
}
