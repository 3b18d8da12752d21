/*
 * Reads the QUID.doctv lines of documents for the archive export. The query keeps lines whose
 * document header has the company in @Socie, a date within the exercise range, and a type listed
 * in TypeDocVente. Each row then becomes nine strings padded to fixed widths. The base class binds
 * @Socie and calls these overrides in the order: text, parameters, row mapping, padding.
 */
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common.DAL;
    using System.CodeDom.Compiler;
    using Lanlavik.GC.GestionCom.Divers;

    internal class ArchiveEntiteTvaDocDAL : ArchiveEntiteDALBase
    {
        internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
        {
            commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
            // Builds the @TypeDoc table parameter from TypeDocVente; the inner join on it drops
            // every document type not in that list.
            commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(TypeDocVente, "@TypeDoc"));
        }

        internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
        {
            // The join on number, type and company matches each line to its own document header,
            // whose company and date drive the filter.
            return "SELECT v.Docen,v.TypDoc,v.Tva,v.TauxTva,v.MtHt,v.MtTva,v.CoeffEu,v.CoeffMn, AutoLiquidation FROM QUID.doctv v JOIN QUID.docen d ON v.Docen = d.Nr AND v.TypDoc = d.TypDoc AND v.Socie = d.Socie JOIN @TypeDoc t ON v.TypDoc = t.Value WHERE d.Socie = @Socie AND d.Dt BETWEEN @DtMin AND @DtMax";
        }

        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            // Columns 0 to 2 and 8 are read with GetString, so unlike the other columns a database
            // null is not turned into an empty string there. Columns 3 to 7 are written with four
            // decimals.
            return new string[]
            {
                dataReader.GetString(0),
                dataReader.GetString(1),
                dataReader.GetString(2),
                dataReader.GetNullableFloatStringValue(3, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(4, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(5, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(6, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(7, CultureInfo.InvariantCulture),
                dataReader.GetString(8),
            };
        }

        /// <summary>
        /// Pads each value on the right to a fixed width so rows line up in columns. PadRight never
        /// cuts, so a longer value keeps its length. For example, 19.6 is read as "19.6000" and
        /// gets 13 spaces to reach 20 characters.
        /// </summary>
        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(8);
            }
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(2);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(2);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(20);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(20);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(20);
            }
            if (elements[6] != null)
            {
                elements[6] = elements[6].PadRight(20);
            }
            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(20);
            }
            if (elements[8] != null)
            {
                elements[8] = elements[8].PadRight(1);
            }
        }


    }
}
