using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Permet de mettre en forme les telephones et les télécopies.
    /// </summary>
    class MiseEnFormeTelephone : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Retourne l'objet IFormattter.
        /// </summary>
        /// <param name="formatType">Type</param>
        /// <returns>Retourne l'objet IFormattter.</returns>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Coupe le numero de téléphone, tous les 2 chiffres.
        /// Ajoute un espace entre chaque.
        /// </summary>
        /// <param name="numero">numero à formater</param>
        /// <returns>numéro formaté.</returns>
        private static string DecoupeNumero(string numero)
        {
            // Groups digits in pairs from the right, so an odd count leaves the single digit at
            // the front, e.g. "12345" becomes "1 23 45".
            bool espace = false;
            StringBuilder myStr = new StringBuilder();
            // Throws on an empty string; Format only calls this with a non-empty value or a
            // trimmed non-empty part.
            myStr.Append(numero[numero.Length - 1]);

            for (int i = numero.Length - 2; i >= 0; i--)
            {
                if (espace)
                {
                    myStr.Insert(0, " ");
                }
                myStr.Insert(0, numero[i]);
                // Toggling after each digit puts a space before every second digit counted from
                // the end.
                espace = !espace;
            }
            return myStr.ToString();
        }

        /// <summary>
        /// Formatte la chaine de caractère en entrée.
        /// </summary>
        /// <param name="format">Format</param>
        /// <param name="arg">Chaine à formatter.</param>
        /// <param name="formatProvider">objet IFormatter.</param>
        /// <returns>Retourne la chaine formattée.</returns>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Only formats when called through this provider; for any other provider it returns
            // null.
            if (!Equals(formatProvider))
            {
                return null;
            }

            if (string.IsNullOrEmpty(format))
            {
                format = "telephone";
            }

            if (arg == null)
            {
                return string.Empty;
            }

            string myStr = arg.ToString();

            if (string.IsNullOrEmpty(myStr))
            {
                return string.Empty;
            }

            // Lower-casing makes the specifier case-insensitive, so "FAX" and "Telephone" match
            // the cases below.
            format = format.ToLower(System.Globalization.CultureInfo.CurrentCulture);

            switch (format)
            {
                case "telephone":
                case "fax":
                    return DecoupeNumero(myStr);

                case "multitelephoneseparateurslash":
                    string[] numbers = myStr.Split(new char[] { '/' });
                    StringBuilder formattedStr = new StringBuilder();
                    foreach (string number in numbers)
                    {
                        // Empty or blank parts between slashes are dropped, so "0102//0304" gives
                        // "01 02 / 03 04" with one separator.
                        if (!string.IsNullOrEmpty(number.Trim()))
                        {
                            if (formattedStr.Length > 0)
                            {
                                formattedStr.Append(" / ");
                            }
                            formattedStr.Append(DecoupeNumero(number.Trim()));
                        }
                    }
                    return formattedStr.ToString();

                default:
                    throw new FormatException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The '{0}' format specifier is not supported.", format));
            }
        }
    }
}
