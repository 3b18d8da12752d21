using System.Text.RegularExpressions;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Tiers
{
    public static partial class EntrepriseRules
    {
        /// <summary>
        /// Checks the identity of a third party's company before it is saved (representatives, fiscal
        /// representatives, carriers, customers and suppliers): a company known by its trade name needs
        /// that name, any other kind a surname; a SIREN, when given (or when <paramref name="sirenObligatoire"/>),
        /// holds nine digits whose Luhn key is right (the first part of a SIRET, see <see cref="EstSiretValide"/>).
        /// </summary>
        public static BusinessResult Valider(ITiersEntreprise tiers, bool sirenObligatoire)
        {
            BusinessResult resultat = new BusinessResult();
            Lanlavik.CFGIP.General.Tiers.Entreprise entreprise = tiers == null ? null : tiers.Entreprise;
            if (entreprise == null)
            {
                return resultat;
            }
            Lanlavik.CFGIP.General.Tiers.EntrepriseDescription description = entreprise.Description;
            if (description != null)
            {
                if (description.TypeEntreprise == TypeDenomination.TypeEntrepriseMorale)
                {
                    if (string.IsNullOrWhiteSpace(description.Denomination))
                    {
                        resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.Entreprise.DenominationObligatoire);
                    }
                }
                else if (string.IsNullOrWhiteSpace(description.Nom))
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.NomObligatoire, BusinessErrorResCommon.Entreprise.NomObligatoire);
                }
            }
            if (string.IsNullOrWhiteSpace(entreprise.Siren))
            {
                if (sirenObligatoire)
                {
                    resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResCommon.ErreursCommunes.DonneeObligatoire);
                }
            }
            else if (!Regex.IsMatch(entreprise.Siren, "^[0-9]{9}$") || !EstSiretValide(entreprise.Siren.PadLeft(14, '0')))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide, BusinessErrorResCommon.ErreursCommunes.FormatDonneeNonValide);
            }
            return resultat;
        }
    }
}
