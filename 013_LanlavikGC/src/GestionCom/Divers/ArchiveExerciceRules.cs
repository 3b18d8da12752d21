/*
 * Holds static business rules for fiscal-year archives: checking that a list of archives can be
 * exported, building an archive's name, and computing SHA-256 fingerprints of the CSV files in a
 * file set. DonnerNomArchive first asks the data provider for the company code and only formats
 * the name when that lookup succeeds. It builds the name from three private formatters that throw,
 * rather than report errors, on missing values. CalculerEmpreintes copies each CSV into memory and
 * hashes it with one SHA256 instance shared across the loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.IO;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.GestionCom.Divers
{
    public static class ArchiveExerciceRules
    {
        #region Public Static Methods

        /// <summary>
        /// The loop stops at the first element without an archive date, so the result carries at
        /// most one error; an empty list yields a result with no error.
        /// </summary>
        public static BusinessResult ControlerListePeutExporter(IEnumerable<ArchiveExerciceListe> liste)
        {
            var maBusinessResult = new BusinessResult();
            foreach (var element in liste)
            {
                if (!element.DateArchive.HasValue)
                {
                    maBusinessResult.AddError(
                        BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, 
                        BusinessErrorResGestionCom.ArchiveExercice.ExerciceNonArchive);
                    break;
                }
            }

            return maBusinessResult;
        }

        public static BusinessResult<string> DonnerNomArchive(ArchiveExerciceListe description, IArchiveExerciceDataProvider dataProvider)
        {
            Requires.NotNull(description, "description");
            Requires.NotNull(dataProvider, "dataProvider");
            var businessResult = new BusinessResult<string>();
            var codeEntrepriseResult =
                dataProvider.DonnerCodeEntreprise(description.EntrepriseFacturanteId);
            // Merging copies the provider's errors, so a failed company-code lookup returns before
            // any formatting runs.
            businessResult.Merge(codeEntrepriseResult);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            // Example: a Cloture archive for company code ABC, fiscal year 2023-01-01 to
            // 2023-12-31, archived 2024-02-03 10:05:00 gives "AUTO_ABC_2023_20240203100500".
            businessResult.Value = string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1}_{2}_{3}",
                DonnerTypeArchiveTexte(description.OrigineArchive),
                codeEntrepriseResult.Value,
                DonnerIdentificationExerciceParDate(description.DateIntervaleExercice),
                DonnerDateArchiveTexte(description.DateArchive));
            return businessResult;
        }

        public static Dictionary<string, string> CalculerEmpreintes(IFileSetReader fileSetReader)
        {
            Requires.NotNull(fileSetReader, "fileSetReader");
            var maDictionnaire = new Dictionary<string, string>();
            using (var sha = SHA256.Create())
            {
                // The extension comparison is ordinal and case-sensitive, so only ".csv" matches.
                // Files are keyed by name, and Add throws if a name repeats.
                foreach (string file in fileSetReader.Files.Where(file => Path.GetExtension(file) == ".csv"))
                {
                    using (var fichierStream = new MemoryStream())
                    {
                        fileSetReader.GetFileStream(file, fichierStream);
                        // Rewinding makes ComputeHash read the copied content from its start
                        // instead of from wherever writing left the position.
                        fichierStream.Seek(0, SeekOrigin.Begin);
                        maDictionnaire.Add(file, FormaterHexadecimal(sha.ComputeHash(fichierStream)));
                    }
                }
            }

            return maDictionnaire;
        }

        #endregion Public Static Methods

        #region Private Static Methods

        private static string FormaterHexadecimal(byte[] array)
        {
            // Each byte becomes two uppercase hex digits, so a 32-byte SHA-256 hash gives 64
            // characters.
            return string.Join(string.Empty, array.Select(b => string.Format(CultureInfo.InvariantCulture, "{0:X2}", b)));
        }

        private static string DonnerDateArchiveTexte(DateTime? dateArchive)
        {
            if (!dateArchive.HasValue)
            {
                throw new ArgumentNullException("dateArchive");
            }

            return dateArchive.Value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        private static object DonnerIdentificationExerciceParDate(DateTimeInterval dateIntervalleExercice)
        {
            Requires.NotNull(dateIntervalleExercice, "dateIntervalleExercice");
            if (!dateIntervalleExercice.StartDate.HasValue
                || !dateIntervalleExercice.EndDate.HasValue)
            {
                throw new InvalidOperationException("Must provide both date for dateIntervaleExercice");
            }

            // A fiscal year within one calendar year gives "2023", while one spanning years, such
            // as 2023-07-01 to 2024-06-30, gives "20232024".
            if (dateIntervalleExercice.StartDate.Value.Year == dateIntervalleExercice.EndDate.Value.Year)
            {
                return dateIntervalleExercice.StartDate.Value.ToString("yyyy", CultureInfo.InvariantCulture);
            }

            return string.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy}{1:yyyy}",
                dateIntervalleExercice.StartDate.Value,
                dateIntervalleExercice.EndDate.Value);
        }

        private static string DonnerTypeArchiveTexte(OrigineArchiveEnum? origineArchive)
        {
            if (!origineArchive.HasValue)
            {
                throw new ArgumentNullException("origineArchive");
            }

            // A manual archive is tagged "MANU" and one from closing is tagged "AUTO". Any other
            // enum value throws.
            switch (origineArchive.Value)
            {
                case OrigineArchiveEnum.Utilisateur:
                    return "MANU";
                case OrigineArchiveEnum.Cloture:
                    return "AUTO";
                default:
                    throw new ArgumentOutOfRangeException("origineArchive");
            }
        }

        #endregion Private Static Methods
    }
}
