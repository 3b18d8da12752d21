// Stand-in for the maker's framework (namespace Lanlavik): MathHelper.RetirerZerosInutilesDecimal called as an
// extension of decimal.
namespace Lanlavik
{
    public static partial class DecimalExtensions
    {
        /// <summary>The same value without trailing zeros in its scale (1.500 gives 1.5).</summary>
        public static decimal RetirerZerosInutilesDecimal(this decimal valeur)
        {
            return MathHelper.RetirerZerosInutilesDecimal(valeur);
        }
    }
}
