using System.Linq;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.Common.Tiers
{
    public static partial class EntrepriseDescriptionRules
    {
        /// <summary>
        /// The full name of a company: a legal entity its trading name; any other kind its title, first name and
        /// surname, in that order, the empty parts left out.
        /// </summary>
        public static string DonnerTitrePrenomNom(EntrepriseDescription description, string titre)
        {
            if (description.TypeEntreprise == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.TypeEntrepriseMorale)
            {
                return description.Denomination;
            }
            return string.Join(" ", new[] { titre, description.Prenom, description.Nom }.Where(partie => !string.IsNullOrWhiteSpace(partie))).Trim();
        }
    }
}
