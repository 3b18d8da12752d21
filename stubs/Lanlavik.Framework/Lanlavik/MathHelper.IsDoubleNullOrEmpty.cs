// Stand-in for the maker's framework (namespace Lanlavik): the numeric helper that the stock rules call
// to tell whether a quantity is missing or zero.
namespace Lanlavik
{
    public static partial class MathHelper
    {
        /// <summary>True when the value is absent or zero.</summary>
        public static bool IsDoubleNullOrEmpty(double? value)
        {
            return !value.HasValue || value.Value == 0d;
        }
    }
}
