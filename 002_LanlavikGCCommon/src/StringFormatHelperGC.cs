using System.Globalization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// .NET number formats for amounts and unit prices, with the currency's number of decimals.
    /// The flag asks for the group (thousands) separator: screens pass true, the customer display (narrow) false.
    /// </summary>
    public static partial class StringFormatHelperGC
    {
        public static string FormatTextMonetaire(this Devise devise, bool separateurMilliers)
        {
            return Format(devise.NbDecimalesMontants, separateurMilliers);
        }

        public static string FormatTextPrixUnitaire(Devise devise, bool separateurMilliers)
        {
            return Format(devise.NbDecimalesPrixUnitaires, separateurMilliers);
        }

        private static string Format(int nbDecimales, bool separateurMilliers)
        {
            return (separateurMilliers ? "N" : "F") + nbDecimales.ToString(CultureInfo.InvariantCulture);
        }
    }
}
