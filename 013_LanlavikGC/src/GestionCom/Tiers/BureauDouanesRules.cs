using System;
using System.Linq.Expressions;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Rules for creating customs offices and comparing entered values with the reference data they
    /// were converted from.
    /// </summary>
    public static class BureauDouanesRules
    {
        #region Initialisation

        /// <summary>
        /// Initialiser les champs du bureauDouanes à créer avec les sous objets coordonnées, adresse
        /// </summary>
        /// <param name="bureauDouanes">Creation bureauDouanes à initialiser</param>
        public static void Initialiser(BureauDouanes bureauDouanes)
        {
            Requires.NotNull(bureauDouanes, "bureauDouanes");

            // The common third-party initialisation runs first, and the Id and sub-objects set
            // afterwards replace anything it may have assigned to them.
            TiersRules.Initialiser(bureauDouanes);
            bureauDouanes.Id = Guid.NewGuid();
            bureauDouanes.Coordonnees = new Coordonnees { Id = Guid.NewGuid() };
            bureauDouanes.Adresse = new Adresse { Id = Guid.NewGuid() };
        }

        #endregion Initialisation

        #region Validation

        /// <summary>
        /// Validation d'un bureauDouanes
        /// </summary>
        /// <param name="bureauDouanes">BureauDouanes à valider</param>
        /// <returns>Le résultat de la validation d'un bureauDouanes</returns>
        public static BusinessResult Valider(BureauDouanes bureauDouanes)
        {
            // Errors are gathered rather than thrown at the first failure, so a missing office
            // number and a missing name are both reported together.
            var businessResult = new BusinessResult();

            // Whitespace-only values count as missing for both required fields.
            if (string.IsNullOrWhiteSpace(bureauDouanes.NrBureauDouane))
            {
                businessResult.AddError<string>(() => bureauDouanes.NrBureauDouane, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.BureauDouanes.NumeroBureauDouanesObligatoire);
            }

            if (string.IsNullOrWhiteSpace(bureauDouanes.Nom))
            {
                businessResult.AddError<string>(() => bureauDouanes.Nom, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.Tiers.NomObligatoire);
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifier si une adresse est renseignée et si elle est différente du référentiel
        /// </summary>
        /// <param name="adresse">Adresse des coordonnées douanes</param>
        /// <param name="bureauDouaneReferentielConverti">Référent des BDS converties</param>
        /// <returns>Vrai ou faux</returns>
        public static bool EstAdresseRenseigneeEtDifferentDuReferentiel(Adresse adresse, BureauDouanes bureauDouaneReferentielConverti)
        {
            Requires.NotNull(bureauDouaneReferentielConverti, "bureauDouaneReferentielConverti");

            // An absent address never counts as differing, so the comparison only reports values
            // the user actually entered.
            if (adresse == null)
            {
                return false;
            }

            // Only Cedex, postal code, town and address line are compared; any one filled-in value
            // that differs from the reference data makes the result true.
            return (ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(adresse.Cedex, bureauDouaneReferentielConverti.Adresse.Cedex) ||
                ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(adresse.CodePostal, bureauDouaneReferentielConverti.Adresse.CodePostal) ||
                ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(adresse.Commune, bureauDouaneReferentielConverti.Adresse.Commune) ||
                ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(adresse.LibelleAdresse, bureauDouaneReferentielConverti.Adresse.LibelleAdresse));
        }

        /// <summary>
        /// Vérifier si une coordonnées est renseignée et si elle est différente du référentiel
        /// </summary>
        /// <param name="coordonnees">Coordonnées des coordonnées douanes</param>
        /// <param name="bureauDouaneReferentiel">Référent des BDS convertis</param>
        /// <returns>Vrai ou faux</returns>
        public static bool EstCoordonneesRenseigneeEtDifferentDuReferentiel(Coordonnees coordonnees, BureauDouanes bureauDouaneReferentiel)
        {
            Requires.NotNull(bureauDouaneReferentiel, "bureauDouaneReferentiel");

            if (coordonnees == null)
            {
                return false;
            }

            // Email, fax and landline are compared; the mobile phone is not part of this check.
            return (ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(coordonnees.Email, bureauDouaneReferentiel.Coordonnees.Email) ||
                ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(coordonnees.TelephoneFax, bureauDouaneReferentiel.Coordonnees.TelephoneFax) ||
                ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(coordonnees.TelephoneFixe, bureauDouaneReferentiel.Coordonnees.TelephoneFixe));
        }

        /// <summary>
        /// Vérifier si une valeur de de la zone de saisie est renseignée et si elle est différente du référentiel
        /// </summary>
        /// <param name="valeurSaisie">Valeur de la saisie</param>
        /// <param name="valeurReferentiel">Valeur du référentiel</param>
        /// <returns>Le résultat</returns>
        public static bool ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(string valeurSaisie, string valeurReferentiel)
        {
            // A blank entry is never a difference, even when the reference data holds a value; for
            // example "" against "PARIS" is false, while "Lyon" against "PARIS" is true.
            return !string.IsNullOrWhiteSpace(valeurSaisie) && !StringHelperGc.CompareChainesSansCasseSensitive(valeurSaisie, valeurReferentiel);
        }

        #endregion Validation
    }
}
