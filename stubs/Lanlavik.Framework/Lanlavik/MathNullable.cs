// Stands in for the maker's Lanlavik.Math.Round of a nullable value: no value stays no value.
namespace Lanlavik
{
    public static partial class Math
    {
        public static double? Round(RoundKind kind, double? value, int decimals) { return value.HasValue ? Round(kind, value.Value, decimals) : (double?)null; }
    }
}
