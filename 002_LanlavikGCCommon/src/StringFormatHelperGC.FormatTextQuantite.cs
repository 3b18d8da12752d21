// GC's own helper (Lanlavik GC client), the rest of StringFormatHelperGC: quantity formats, written from what the
// screens of part 015 ask (a Quantite parameter's number of decimals, or a bare number of decimals).
namespace Lanlavik.GC.Common
{
    public static partial class StringFormatHelperGC
    {
        public static string FormatTextQuantite(Quantite quantite, bool separateurMilliers)
        {
            return Format(quantite.NbDecimales, separateurMilliers);
        }

        public static string FormatString(int nbDecimales)
        {
            return Format(nbDecimales, true);
        }
    }
}
