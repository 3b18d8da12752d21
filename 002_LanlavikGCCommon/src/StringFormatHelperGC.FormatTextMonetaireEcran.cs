namespace Lanlavik.GC.Common
{
    public static partial class StringFormatHelperGC
    {
        /// <summary>The amount format of a screen: with the group (thousands) separator, as the screens ask.</summary>
        public static string FormatTextMonetaire(this Devise devise)
        {
            return FormatTextMonetaire(devise, true);
        }
    }
}
