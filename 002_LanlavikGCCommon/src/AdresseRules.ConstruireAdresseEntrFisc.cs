// Missing from the first commit, written from its caller (part 014 ImpressionDeclarationTirageDAL): the address of a
// bonded warehouse on one line, for the printed declarations.
namespace Lanlavik.GC.Common
{
    public static partial class AdresseRules
    {
        /// <summary>The address line, the postal code and the town, each present part after one space (no country).</summary>
        public static string ConstruireAdresseEntrFisc(string libelle, string codePostal, string ville)
        {
            string adresse = (libelle ?? string.Empty).Trim();
            foreach (string partie in new[] { codePostal, ville })
            {
                if (!string.IsNullOrEmpty(partie))
                {
                    adresse = (adresse + " " + partie).Trim();
                }
            }
            return adresse;
        }
    }
}
