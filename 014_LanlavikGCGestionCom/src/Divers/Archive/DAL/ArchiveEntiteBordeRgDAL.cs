/*
 * Pulls the rows of QUID.borde whose AchatVente flag is "V" and whose Dt falls in the exercise
 * date range, for one company code, and turns each row into a line of padded strings. The four
 * overrides of ArchiveEntiteDALBase split the work: DonnerRequeteTexte gives the SQL,
 * AlimenterRequeteParam binds its parameters, AlimenterDepuisDataReader turns one result row into
 * 14 strings, and FormaterLigne pads those strings in place. The row-level steps share one column
 * order, so element i of the array is the i-th column of the SELECT list.
 */
using System;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using System.Data;
using System.Globalization;

using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
	internal class ArchiveEntiteBordeRgDAL : ArchiveEntiteDALBase
	{
        /// <summary>
        /// Reads each column by ordinal, in SELECT order; numbers and dates go through the
        /// InvariantCulture helpers so their text does not change with the thread culture. Adding
        /// or moving a column means changing the query, this array and FormaterLigne together.
        /// </summary>
        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            return new []
            {
                dataReader.GetNullableInt32StringValue(0, CultureInfo.InvariantCulture),  // Nr
                dataReader.GetNullableDateStringValue(1, CultureInfo.InvariantCulture),  // Dt
                dataReader.GetNullableStringValue(2),  // Socie
                dataReader.GetNullableStringValue(3),  // Cptbq
                dataReader.GetNullableStringValue(4),  // Modrg
                dataReader.GetNullableFloatStringValue(5, CultureInfo.InvariantCulture),  // Mt
                dataReader.GetNullableStringValue(6),  // Refer
                dataReader.GetNullableStringValue(7),  // Edition
                dataReader.GetNullableStringValue(8),  // Validation
                dataReader.GetNullableStringValue(9),  // Devise
                dataReader.GetNullableDateStringValue(10, CultureInfo.InvariantCulture),  // DtEsc
                dataReader.GetNullableStringValue(11),  // AchatVente
                dataReader.GetNullableStringValue(12),  // Etat
                dataReader.GetNullableStringValue(13)   // FichierGenere
            };
        }

        internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
        {
            // Both bounds come from the exercise interval; SQL BETWEEN keeps rows on either bound,
            // so a Dt equal to EndDate is still selected.
            commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
            // Fixed value rather than a filter field: only rows whose AchatVente equals "V" are
            // selected, whatever the filter holds.
            commande.SetParam("AchatVente", "V");
        }

        internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
        {
            // The text does not use filtre; the date range, the "V" flag and the company code all
            // enter as SQL parameters.
            return "SELECT Nr,Dt,Socie,Cptbq,Modrg,Mt,Refer,Edition,Validation,Devise,DtEsc,AchatVente,Etat,FichierGenere " +
                   " FROM QUID.borde v" +
                   " WHERE v.Dt BETWEEN @DtMin AND @DtMax AND AchatVente = @AchatVente AND v.Socie = @Socie";
        }

        /// <summary>
        /// Pads each non-null element on the right to its column width, in place. PadRight never
        /// shortens, so a value longer than its width keeps its full length, and a null element
        /// stays null.
        /// </summary>
        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                // Example: an Nr of "42" becomes "42" plus two spaces, 4 characters in all.
                elements[0] = elements[0].PadRight(4); // Nr
            }

            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(20); // Dt
            }

            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(7); // Socie
            }

            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(10); // Cptbq
            }

            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(5); // Modrg
            }

            if (elements[5] != null)
            {
                // Mt shares width 20 with the two date fields Dt and DtEsc.
                elements[5] = elements[5].PadRight(20); // Mt
            }

            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(15); // Refer
            }

            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(1); // Edition
            }

            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(1); // Validation
            }

            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(3); // Devise
            }

            if (elements[10] != null)
            {
                elements[10] = elements[10].PadRight(20); // DtEsc
            }

            if (elements[11] != null)
            {
                elements[11] = elements[11].PadRight(1); // AchatVente
            }

            if (elements[12] != null)
            {
                elements[12] = elements[12].PadRight(4); // Etat
            }

            if (elements[13] != null)
            {
                elements[13] = elements[13].PadRight(1); // FichierGenere
            }
        }
    }

}
