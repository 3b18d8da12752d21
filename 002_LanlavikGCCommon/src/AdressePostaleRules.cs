// Missing from the first commit, written from its callers (part 013 TransporteurInteropBaseRGTransformation and
// DocenBaseRGTransformation, part 015 ParamDocItalie views, which name its inputs: Libelle, CodePostal, Ville): a postal
// address as text. The country is written only when it differs from the company's own country.
using System;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public static partial class AdressePostaleRules
    {
        /// <summary>The address lines, then the postal code and the town on one line; empty parts are left out.</summary>
        public static string AdresseVilleCp(AdressePostale adresse)
        {
            string cpVille = string.Join(" ", new[] { adresse.CodePostal, adresse.Ville }.Where(s => !string.IsNullOrWhiteSpace(s)));
            return string.Join(Environment.NewLine, new[] { adresse.Libelle, cpVille }.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>Title, name and first name; the address lines; an extra line; postal code and town; the country
        /// label when the address country is not the company's country. Empty parts are left out.</summary>
        public static string AdresseComplete(string titre, string nom, string prenom, string libelle, string complement,
            string codePostal, string ville, string pays, string paysLibelle, string paysSociete)
        {
            return Lignes(Joindre(" ", titre, nom, prenom), libelle, complement, Joindre(" ", codePostal, ville),
                PaysEtranger(pays, paysLibelle, paysSociete));
        }

        /// <summary>One line for lists: title, name and first name, then postal code and town.</summary>
        public static string AdresseListe(string titre, string nom, string prenom, string codePostal, string ville)
        {
            return Joindre(", ", Joindre(" ", titre, nom, prenom), Joindre(" ", codePostal, ville));
        }

        /// <summary>A CFGIP address without any name: its lines, postal code and town, and the country label
        /// when it is not the company's country.</summary>
        public static string AdresseSansLeNom(Lanlavik.CFGIP.General.Tiers.Adresse adresse, string paysLibelle, string paysSociete)
        {
            if (adresse == null)
                return string.Empty;
            return Lignes(adresse.LibelleAdresse, adresse.Complement, adresse.BoitePostale,
                Joindre(" ", adresse.CodePostal, adresse.Commune, adresse.Cedex), PaysEtranger(adresse.Pays, paysLibelle, paysSociete));
        }

        private static string PaysEtranger(string pays, string paysLibelle, string paysSociete)
        {
            return string.IsNullOrWhiteSpace(pays) || string.Equals(pays, paysSociete, StringComparison.OrdinalIgnoreCase) ? null : paysLibelle;
        }

        private static string Joindre(string separateur, params string[] parties)
        {
            return string.Join(separateur, parties.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        private static string Lignes(params string[] lignes)
        {
            return Joindre(Environment.NewLine, lignes);
        }
    }
}
