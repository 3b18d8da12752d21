// Stand-in for the maker's CFGIP company view (CFGIP.General.UI): the check of the company's intra-community VAT number.
// Its form is checked here (two letters of the country, then 2 to 12 letters or digits); the online check of the
// number, a web service of the maker's, cannot be reached and is refused (a warning says so).
using System.Text.RegularExpressions;
using Lanlavik.CFGIP.Common;
using Lanlavik.Data;

namespace Lanlavik.CFGIP.General.Tiers
{
    public partial class EntrepriseView
    {
        public void VerifierNumeroTva()
        {
            var resultat = new BusinessResult();
            string numero = (NrTvaIntracommunautaire ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            if (!Regex.IsMatch(numero, "^[A-Z]{2}[0-9A-Z]{2,12}$"))
            {
                resultat.AddError(BusinessErrorKindsCFGIP.NumeroTvaNonValide, "Le numéro de TVA intracommunautaire '{0}' n'a pas une forme valide.", numero);
            }
            else
            {
                resultat.AddWarning(BusinessErrorKindsCFGIP.VerificationTvaIndisponible, "Le numéro de TVA intracommunautaire '{0}' ne peut pas être vérifié en ligne.", numero);
            }
            CheckBusinessResult(resultat);
        }
    }
}
