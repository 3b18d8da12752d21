// Missing from the first commit, written from its caller (ImpressionComptaMatRGBase prints the tax warehouse's phone
// and fax numbers): this assembly's own phone formatter, as part 015 has its own internal one (Tiers).
using System;
using System.Text;

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>Met en forme les téléphones et télécopies ("telephone", "fax") : chiffres groupés par deux depuis la fin.</summary>
    internal class MiseEnFormeTelephone : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            string numero = arg == null ? null : arg.ToString();
            if (string.IsNullOrEmpty(numero))
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(format) && !string.Equals(format, "telephone", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(format, "fax", StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The '{0}' format specifier is not supported.", format));
            }
            var texte = new StringBuilder();
            for (int i = 0; i < numero.Length; i++)
            {
                if (i > 0 && (numero.Length - i) % 2 == 0)
                {
                    texte.Append(' ');
                }
                texte.Append(numero[i]);
            }
            return texte.ToString();
        }
    }
}
