/*
 * Builds and validates vintage-year records. CreerMillesime makes a new, visible Millesime with a
 * fresh Guid whose Code is the given year as text. Valider checks that this Code is present and
 * reports a missing one as an error tied to the Code property.
 */
namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System;

    using Lanlavik.Data;

    using Lanlavik.GC.ComptaMat.Parametre;

    /// <summary>
    /// Logique métier associée au millésime
    /// </summary>
    public static class MillesimeRules
    {
        #region "Création"

        /// <summary>
        /// Création (initialisation) d'un millésime
        /// </summary>
        /// <returns>millésime</returns>
        public static Millesime CreerMillesime(int AnneMillesime)
        {
            // The year is formatted with the invariant culture, so 2021 becomes the code "2021"
            // whatever the regional settings. Each call draws a new Guid, so two calls for the
            // same year give distinct ids.
            Millesime millesime = new Millesime()
            {
                Id = Guid.NewGuid(),
                Code = AnneMillesime.ToString(System.Globalization.CultureInfo.InvariantCulture),
                Visibilite = true
            };
            return millesime;
        }

        #endregion

        #region "Validation"

        /// <summary>
        /// Valider le millesime
        /// </summary>
        /// <param name="millesime">Entité à valider</param>
        /// <returns>Résultat métier</returns>
        public static BusinessResult Valider(Millesime millesime)
        {
            BusinessResult businessResult = new BusinessResult();

            // Only a null, empty or whitespace-only code is rejected; any other text passes, even
            // one that is not a year.
            if (string.IsNullOrWhiteSpace(millesime.Code))
            {
                businessResult.AddError(() => millesime.Code, Lanlavik.GC.ComptaMat.BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, Lanlavik.GC.ComptaMat.BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
            }

            return businessResult;
        }
        #endregion
    }
}
