// Stands in for the maker's product codes (Lanlavik.Progiciel.Windows.ProductCode), compared with Application.ProductCode.
namespace Lanlavik.Progiciel.Windows
{
    public static class ProductCode
    {
        /// <summary>The cellar product (the wine families' module compares the product code with 45 for the same test).</summary>
        public const int SuiviCuve = 45;
    }
}
