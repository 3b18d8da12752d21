// Stand-in for the maker's framework (Lanlavik.Data.BusinessResult, Lanlavik.MathHelper): whether a result holds a violation
// of a level (StockDAL's product list), and whether a quantity is zero at a given number of decimals (StockDAL's stock update).
using System.Linq;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        /// <summary>True when a violation of this level was added.</summary>
        public bool HasViolations(BusinessViolationLevel level)
        {
            return Violations.Any(v => v.Level == level);
        }
    }
}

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
