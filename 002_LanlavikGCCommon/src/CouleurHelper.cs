// Missing from the first commit, written from its callers (part 013 LegendeRules, part 006 LegendeDAL, part 015 GRC
// screens): colours as the strings the entities store ("#AARRGGBB", or "#RRGGBB" read as opaque).
using System;
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static partial class CouleurHelper
    {
        private static readonly Random _rand = new Random();

        public static string DonnerCouleurStringAleatoire()
        {
            lock (_rand)
            {
                return DonnerCouleurStringAleatoire(_rand);
            }
        }

        /// <summary>An opaque colour drawn at random.</summary>
        public static string DonnerCouleurStringAleatoire(Random rand)
        {
            return Formater(new byte[] { 255, (byte)rand.Next(256), (byte)rand.Next(256), (byte)rand.Next(256) });
        }

        /// <summary>The colour at coefficient (0 = start, 1 = end) on the straight way between the two colours, channel by channel.</summary>
        public static string CalculerCouleurDegrade(string couleurDepart, string couleurArrivee, decimal coefficient)
        {
            byte[] depart = Lire(couleurDepart), arrivee = Lire(couleurArrivee), resultat = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                resultat[i] = (byte)System.Math.Round(depart[i] + (arrivee[i] - depart[i]) * coefficient, MidpointRounding.AwayFromZero);
            }
            return Formater(resultat);
        }

        private static byte[] Lire(string couleur)
        {
            string hex = couleur.TrimStart('#');
            if (hex.Length == 6)
            {
                hex = "FF" + hex;
            }
            var argb = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                argb[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return argb;
        }

        private static string Formater(byte[] argb)
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", argb[0], argb[1], argb[2], argb[3]);
        }
    }
}
