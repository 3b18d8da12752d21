// Stand-in for the maker's framework (namespace Lanlavik): rounding an optional amount (null stays null), as ArrondirDecimal does.
namespace Lanlavik
{
    public static partial class MathHelper
    {
        public static decimal? ArrondirDecimal(decimal? valeur)
        {
            return valeur.HasValue ? ArrondirDecimal(valeur.Value) : (decimal?)null;
        }
    }
}
