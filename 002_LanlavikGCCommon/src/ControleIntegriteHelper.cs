// Missing from the first commit, written from its callers (ControleIntegriteRules, DocumentInteropService): the
// fingerprint of a till-law integrity record, chained to the previous record's fingerprint and salted.
// Chosen (no file shows them): the fingerprinted text is the static salt, then the record's [DataMember] values
// other than Empreinte/EmpreintePrecedente/SelStatique/SelVariable in ordinal order of their data-member names,
// then the previous fingerprint, then the variable salt, joined by '|'; decimals are written invariant with the
// given separator, dates as "yyyy-MM-dd HH:mm:ss.fff", a null as "". The variable salt is the SHA-256 hex of the
// record's number. Fingerprints are lower-case SHA-256 hex (64 characters), like CommonCst's.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Lanlavik.GC.Common
{
    public static class ControleIntegriteHelper
    {
        private static readonly string[] ChampsHorsDonnees = { "Empreinte", "EmpreintePrecedente", "SelStatique", "SelVariable" };

        public static string GenererSelVariable(string nr)
        {
            return HacherSHA256(nr ?? string.Empty);
        }

        public static string GenererEmpreinteElement(ControleIntegrite element, TypeSeparateurDecimalEnum typeSeparateurDecimal)
        {
            var champs = element.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new { Propriete = p, Membre = p.GetCustomAttribute<DataMemberAttribute>(true) })
                .Where(c => c.Membre != null)
                .Select(c => new { Nom = c.Membre.Name ?? c.Propriete.Name, c.Propriete })
                .Where(c => !ChampsHorsDonnees.Contains(c.Nom))
                .OrderBy(c => c.Nom, StringComparer.Ordinal)
                .Select(c => Formater(c.Propriete.GetValue(element), typeSeparateurDecimal));

            string texte = string.Join("|", new[] { element.SelStatique ?? string.Empty }
                .Concat(champs)
                .Concat(new[] { element.EmpreintePrecedente ?? string.Empty, element.SelVariable ?? string.Empty }));
            return HacherSHA256(texte);
        }

        public static bool ControlerIntegriteElement(ControleIntegrite element, TypeSeparateurDecimalEnum typeSeparateurDecimal)
        {
            return !string.IsNullOrEmpty(element.Empreinte)
                && string.Equals(element.Empreinte, GenererEmpreinteElement(element, typeSeparateurDecimal), StringComparison.OrdinalIgnoreCase);
        }

        private static string Formater(object valeur, TypeSeparateurDecimalEnum typeSeparateurDecimal)
        {
            if (valeur == null)
            {
                return string.Empty;
            }

            if (valeur is decimal || valeur is double || valeur is float)
            {
                string texte = ((IFormattable)valeur).ToString(null, CultureInfo.InvariantCulture);
                return typeSeparateurDecimal == TypeSeparateurDecimalEnum.Virgule ? texte.Replace('.', ',') : texte;
            }

            if (valeur is DateTime)
            {
                return ((DateTime)valeur).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }

            IFormattable formattable = valeur as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : valeur.ToString();
        }

        private static string HacherSHA256(string texte)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(texte));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }
}
