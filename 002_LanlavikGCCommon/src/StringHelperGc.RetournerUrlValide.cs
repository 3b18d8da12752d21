// Missing from the first commit, written from its caller (the appointment screen of part 015, which opens a map site on
// the appointment's address): the address of a web page made fit to open.
using System;

namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>
        /// L'adresse web, avec le protocole http quand elle n'en donne pas, sous sa forme échappée ; une adresse qui ne peut
        /// pas en être une est rendue telle quelle.
        /// </summary>
        public static string RetournerUrlValide(this string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return url;
            }
            string adresse = url.Trim();
            if (adresse.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                adresse = "http://" + adresse;
            }
            Uri uri;
            return Uri.TryCreate(adresse, UriKind.Absolute, out uri) ? uri.AbsoluteUri : url;
        }
    }
}
