using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.Common.Tiers
{
    public static partial class EntrepriseDescriptionRules
    {
        /// <summary>The label of a company: a legal entity its trading name, any other kind its surname then first name.</summary>
        public static string DonnerNomPrenom(EntrepriseDescription description)
        {
            if (description.TypeEntreprise == Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.TypeEntrepriseMorale)
            {
                return description.Denomination;
            }
            return string.IsNullOrEmpty(description.Prenom) ? description.Nom : (description.Nom + " " + description.Prenom).Trim();
        }
    }
}
