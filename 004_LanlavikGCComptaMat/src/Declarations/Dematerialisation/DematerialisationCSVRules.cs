using Lanlavik.Data;
using Lanlavik.GC.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règles de la dématérialisation au format csv.
    /// </summary>
    public static class DematerialisationCSVRules
    {
        #region Méthodes statiques publiques

        /// <summary>
        /// Crée un CSV à partir de lignes de données.
        /// </summary>
        /// <param name="lignes">Les lignes à insérer dans le CSV.</param>
        /// <param name="nomColonnes">La liste des noms de colonnes.</param>
        /// <returns>Le tableau d'octets du csv généré.</returns>
        public static byte[] CreerCsv(List<string[]> lignes, string[] nomColonnes)
        {
            Requires.NotNull(lignes, "lignes");
            Requires.NotNull(nomColonnes, "nomColonnes");
            byte[] contenuFichier = null;
            // The writer reports UTF-8 as its encoding, which only matters for any XML-style
            // header; the bytes are produced separately below.
            using (TextWriter stringWriter = new StringWriterAvecEncoding(Encoding.UTF8, CultureInfo.InvariantCulture))
            {
                // Field values are formatted with the current UI culture, so numbers and dates in
                // the file depend on the user's language, unlike the invariant outer writer.
                using (CSVDataWriter csvWriter = new CSVDataWriter(stringWriter, CultureInfo.CurrentUICulture))
                {
                    csvWriter.FieldSeparator = ';';
                    csvWriter.ColumnNames = nomColonnes;
                    // With no rows, one row of nulls is written, so the file still has data with
                    // as many columns as headers, e.g. 3 headers give ";;" as the only data line.
                    if (lignes.Count > 0)
                    {
                        foreach (var ligne in lignes)
                        {
                            csvWriter.Write(ligne);
                        }
                    }
                    else
                    {
                        csvWriter.Write(new string[nomColonnes.Length]);
                    }
                }

                // Taken after the CSV writer is disposed, so its buffered output has been flushed
                // into the string.
                contenuFichier = stringWriter.ToString().StringToByteArray();
            }

            return contenuFichier;
        }
        #endregion
    }
}
