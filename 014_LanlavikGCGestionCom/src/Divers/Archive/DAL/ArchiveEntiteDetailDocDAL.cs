/*
 * Selects the document lines of QUID.docli whose TypDoc is one of the values in
 * ArchiveEntiteDALBase.TypeDocVente and whose Dt falls in the exercise range, for one company
 * code, and turns each into a line of padded strings. DonnerRequeteTexte gives the SQL and
 * AlimenterRequeteParam binds the date bounds and the type list. AlimenterDepuisDataReader
 * converts the 69 columns of a row into 69 strings, and FormaterLigne pads them in place. Column i
 * of the SELECT list, ordinal i in the reader and element i in FormaterLigne are the same field,
 * so the three lists must change together.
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
	internal class ArchiveEntiteDetailDocDAL : ArchiveEntiteDALBase
	{
        /// <summary>
        /// Reads ordinals 0 to 68 in SELECT order, each through a typed helper. Int32 is used for
        /// NrOrdre, Libar, OriNrLigne and NrLigColComp, Date for DtLiv, DtFac, ZlDate1, DLUO and
        /// DLC, and DateTime for Dt at ordinal 49. Float is used for the quantities, prices,
        /// amounts and other measures, and plain strings for the codes and flags. All typed reads
        /// use InvariantCulture, so text such as the decimal separator does not follow the thread
        /// culture.
        /// </summary>
        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            // The array must have exactly 69 entries: FormaterLigne indexes up to 68, and a
            // shorter array would make it throw IndexOutOfRangeException.
            return new string[]
            {
                dataReader.GetNullableStringValue(0),  // Docen
                dataReader.GetNullableStringValue(1),  // TypDoc
                dataReader.GetNullableStringValue(2),  // Socie
                dataReader.GetNullableInt32StringValue(3, CultureInfo.InvariantCulture),  // NrOrdre
                dataReader.GetNullableStringValue(4),  // OriNr
                dataReader.GetNullableStringValue(5),  // OriTypDoc
                dataReader.GetNullableStringValue(6),  // TypLigne
                dataReader.GetNullableStringValue(7),  // Artic
                dataReader.GetNullableInt32StringValue(8, CultureInfo.InvariantCulture),  // Libar
                dataReader.GetNullableFloatStringValue(9, CultureInfo.InvariantCulture),  // QtUni
                dataReader.GetNullableFloatStringValue(10, CultureInfo.InvariantCulture),  // Qt
                dataReader.GetNullableFloatStringValue(11, CultureInfo.InvariantCulture),  // Qt2
                dataReader.GetNullableStringValue(12),  // Unite
                dataReader.GetNullableFloatStringValue(13, CultureInfo.InvariantCulture),  // PuBaseHt
                dataReader.GetNullableFloatStringValue(14, CultureInfo.InvariantCulture),  // PuBaseTtc
                dataReader.GetNullableFloatStringValue(15, CultureInfo.InvariantCulture),  // PuHt
                dataReader.GetNullableFloatStringValue(16, CultureInfo.InvariantCulture),  // PuTtc
                dataReader.GetNullableFloatStringValue(17, CultureInfo.InvariantCulture),  // TxRem
                dataReader.GetNullableFloatStringValue(18, CultureInfo.InvariantCulture),  // MtHt
                dataReader.GetNullableFloatStringValue(19, CultureInfo.InvariantCulture),  // MtTtc
                dataReader.GetNullableStringValue(20),  // Tva
                dataReader.GetNullableFloatStringValue(21, CultureInfo.InvariantCulture),  // Marge
                dataReader.GetNullableStringValue(22),  // CptVt
                dataReader.GetNullableStringValue(23),  // Aediter
                dataReader.GetNullableStringValue(24),  // TiersLiv
                dataReader.GetNullableDateStringValue(25, CultureInfo.InvariantCulture),  // DtLiv
                dataReader.GetNullableFloatStringValue(26, CultureInfo.InvariantCulture),  // PdUnitNet
                dataReader.GetNullableFloatStringValue(27, CultureInfo.InvariantCulture),  // NbColis
                dataReader.GetNullableFloatStringValue(28, CultureInfo.InvariantCulture),  // QtParColis
                dataReader.GetNullableFloatStringValue(29, CultureInfo.InvariantCulture),  // Tare
                dataReader.GetNullableFloatStringValue(30, CultureInfo.InvariantCulture),  // Volume
                dataReader.GetNullableFloatStringValue(31, CultureInfo.InvariantCulture),  // PdBrut
                dataReader.GetNullableFloatStringValue(32, CultureInfo.InvariantCulture),  // PdNet
                dataReader.GetNullableFloatStringValue(33, CultureInfo.InvariantCulture),  // MtCommi
                dataReader.GetNullableFloatStringValue(34, CultureInfo.InvariantCulture),  // TxCommi
                dataReader.GetNullableFloatStringValue(35, CultureInfo.InvariantCulture),  // CoeffEu
                dataReader.GetNullableFloatStringValue(36, CultureInfo.InvariantCulture),  // CoeffMn
                dataReader.GetNullableStringValue(37),  // Lot
                dataReader.GetNullableDateStringValue(38, CultureInfo.InvariantCulture),  // DtFac
                dataReader.GetNullableInt32StringValue(39, CultureInfo.InvariantCulture),  // OriNrLigne
                dataReader.GetNullableFloatStringValue(40, CultureInfo.InvariantCulture),  // PrRevientEmbal
                dataReader.GetNullableFloatStringValue(41, CultureInfo.InvariantCulture),  // PrRevientCondi
                dataReader.GetNullableFloatStringValue(42, CultureInfo.InvariantCulture),  // PMPAArtAss
                dataReader.GetNullableFloatStringValue(43, CultureInfo.InvariantCulture),  // Degre
                dataReader.GetNullableDateStringValue(44, CultureInfo.InvariantCulture),  // ZlDate1
                dataReader.GetNullableStringValue(45),  // ZlAlpha1
                dataReader.GetNullableInt32StringValue(46, CultureInfo.InvariantCulture),  // NrLigColComp
                dataReader.GetNullableStringValue(47),  // ArticStat
                dataReader.GetNullableStringValue(48),  // Clien
                dataReader.GetNullableDateTimeStringValue(49, CultureInfo.InvariantCulture),  // Dt
                dataReader.GetNullableStringValue(50),  // DocStat
                dataReader.GetNullableStringValue(51),  // TypeCompo
                dataReader.GetNullableStringValue(52),  // GTIN
                dataReader.GetNullableDateStringValue(53, CultureInfo.InvariantCulture),  // DLUO
                dataReader.GetNullableDateStringValue(54, CultureInfo.InvariantCulture),  // DLC
                dataReader.GetNullableFloatStringValue(55, CultureInfo.InvariantCulture),  // MtDroits
                dataReader.GetNullableFloatStringValue(56, CultureInfo.InvariantCulture),  // MtCommiDroits
                dataReader.GetNullableFloatStringValue(57, CultureInfo.InvariantCulture),  // MtTtcPort
                dataReader.GetNullableFloatStringValue(58, CultureInfo.InvariantCulture),  // MtHtPort
                dataReader.GetNullableFloatStringValue(59, CultureInfo.InvariantCulture),  // MtTtcRistourne
                dataReader.GetNullableFloatStringValue(60, CultureInfo.InvariantCulture),  // MtHtRistourne
                dataReader.GetNullableFloatStringValue(61, CultureInfo.InvariantCulture),  // MtCommiRistourne
                dataReader.GetNullableFloatStringValue(62, CultureInfo.InvariantCulture),  // MtCommiPort
                dataReader.GetNullableFloatStringValue(63, CultureInfo.InvariantCulture),  // Duree
                dataReader.GetNullableFloatStringValue(64, CultureInfo.InvariantCulture),  // Surface
                dataReader.GetNullableStringValue(65),  // TvaAutoLiquidation
                dataReader.GetNullableStringValue(66),  // ListeContenantCode
                dataReader.GetNullableFloatStringValue(67, CultureInfo.InvariantCulture),  // Eq75
                dataReader.GetNullableFloatStringValue(68, CultureInfo.InvariantCulture)   // Eq75Loge
            };

        }

        /// <summary>
        /// Takes only the date interval from the filter; the document types come from the base
        /// class list, not from the filter.
        /// </summary>
        internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
        {
            // Both bounds come from the exercise interval, and BETWEEN keeps a Dt equal to either
            // of them.
            commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
            // Builds @TypeDoc from TypeDocVente. The query joins it as a table with a Value
            // column, so a line is kept only when its TypDoc matches one of those values, and an
            // empty list selects nothing.
            commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(ArchiveEntiteDALBase.TypeDocVente, "@TypeDoc"));
        }

        internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
        {
            // The order of this SELECT list fixes the ordinals used by AlimenterDepuisDataReader:
            // Docen is at 0 and Eq75Loge is at 68.
            return @"SELECT Docen,TypDoc,Socie,NrOrdre,OriNr,OriTypDoc,TypLigne, Artic,Libar,QtUni,Qt,Qt2,Unite,PuBaseHt,PuBaseTtc,PuHt,PuTtc,TxRem,MtHt,MtTtc, Tva,Marge,CptVt,Aediter,TiersLiv,DtLiv,PdUnitNet,NbColis,QtParColis,Tare,Volume,PdBrut,PdNet, MtCommi,TxCommi,CoeffEu,CoeffMn,Lot,DtFac,OriNrLigne,PrRevientEmbal,PrRevientCondi,PMPAArtAss, Degre,ZlDate1,ZlAlpha1,NrLigColComp,ArticStat,Clien,Dt,DocStat,TypeCompo,GTIN,DLUO,DLC,MtDroits, MtCommiDroits,MtTtcPort,MtHtPort,MtTtcRistourne,MtHtRistourne,MtCommiRistourne,MtCommiPort, Duree,Surface,TvaAutoLiquidation,ListeContenantCode,Eq75,Eq75Loge" +
                   " FROM QUID.docli AS v JOIN @TypeDoc AS t ON v.TypDoc = t.Value" +
                   " WHERE v.Dt BETWEEN @DtMin AND @DtMax AND v.Socie = @Socie";
        }

        /// <summary>
        /// Pads each non-null element on the right to its archive width, in place; nulls stay null
        /// and PadRight never truncates, so a longer value keeps its length. Most Float and Date
        /// fields get width 20, while codes and flags get smaller widths of their own.
        /// </summary>
        internal override void FormaterLigne(string[] elements)
        {
            // Every field follows the same pattern of a null check, then padding. A null element
            // reaches the caller as null, not as a run of spaces.
            if (elements[0] != null)
            {
                // Example: a Docen of "1234" becomes "1234" plus four spaces, 8 characters.
                elements[0] = elements[0].PadRight(8); // Docen
            }

            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(2); // TypDoc
            }

            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(7); // Socie
            }

            if (elements[3] != null)
            {
                // NrOrdre is Int32 text; width 2 fits values up to 99, and a three-digit value
                // stays three characters long.
                elements[3] = elements[3].PadRight(2); // NrOrdre
            }

            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(8); // OriNr
            }

            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(2); // OriTypDoc
            }

            if (elements[6] != null)
            {
                // At width 1 an empty string becomes one space and a one-character value is
                // unchanged.
                elements[6] = elements[6].PadRight(1); // TypLigne
            }

            if (elements[7] != null)
            {
                elements[7] = elements[7].PadRight(15); // Artic
            }

            if (elements[8] != null)
            {
                // Libar is read as an Int32, so its text is digits with an optional minus sign,
                // padded to 4.
                elements[8] = elements[8].PadRight(4); // Libar
            }

            if (elements[9] != null)
            {
                // Float fields share width 20. For example, a quantity text of "12.5" becomes
                // "12.5" followed by 16 spaces.
                elements[9] = elements[9].PadRight(20); // QtUni
            }

            if (elements[10] != null)
            {
                elements[10] = elements[10].PadRight(20); // Qt
            }

            if (elements[11] != null)
            {
                elements[11] = elements[11].PadRight(20); // Qt2
            }

            if (elements[12] != null)
            {
                elements[12] = elements[12].PadRight(5); // Unite
            }

            if (elements[13] != null)
            {
                // Indexes 13 to 19 are all Float texts at width 20.
                elements[13] = elements[13].PadRight(20); // PuBaseHt
            }

            if (elements[14] != null)
            {
                elements[14] = elements[14].PadRight(20); // PuBaseTtc
            }

            if (elements[15] != null)
            {
                elements[15] = elements[15].PadRight(20); // PuHt
            }

            if (elements[16] != null)
            {
                elements[16] = elements[16].PadRight(20); // PuTtc
            }

            if (elements[17] != null)
            {
                elements[17] = elements[17].PadRight(20); // TxRem
            }

            if (elements[18] != null)
            {
                elements[18] = elements[18].PadRight(20); // MtHt
            }

            if (elements[19] != null)
            {
                elements[19] = elements[19].PadRight(20); // MtTtc
            }

            if (elements[20] != null)
            {
                // Tva is read as a string and padded to 2, unlike the width-20 Float fields around
                // it.
                elements[20] = elements[20].PadRight(2); // Tva
            }

            if (elements[21] != null)
            {
                elements[21] = elements[21].PadRight(20); // Marge
            }

            if (elements[22] != null)
            {
                elements[22] = elements[22].PadRight(10); // CptVt
            }

            if (elements[23] != null)
            {
                elements[23] = elements[23].PadRight(1); // Aediter
            }

            if (elements[24] != null)
            {
                // TiersLiv and Clien (index 48) share width 7, the same as Socie at index 2.
                elements[24] = elements[24].PadRight(7); // TiersLiv
            }

            if (elements[25] != null)
            {
                // DtLiv is Date text at width 20, like the other Date fields DtFac, ZlDate1, DLUO
                // and DLC.
                elements[25] = elements[25].PadRight(20);// DtLiv
            }

            if (elements[26] != null)
            {
                // Indexes 26 to 36 are all Float texts at width 20.
                elements[26] = elements[26].PadRight(20); // PdUnitNet
            }

            if (elements[27] != null)
            {
                elements[27] = elements[27].PadRight(20); // NbColis
            }

            if (elements[28] != null)
            {
                elements[28] = elements[28].PadRight(20); // QtParColis
            }

            if (elements[29] != null)
            {
                elements[29] = elements[29].PadRight(20); // Tare
            }

            if (elements[30] != null)
            {
                elements[30] = elements[30].PadRight(20); // Volume
            }

            if (elements[31] != null)
            {
                elements[31] = elements[31].PadRight(20); // PdBrut
            }

            if (elements[32] != null)
            {
                elements[32] = elements[32].PadRight(20); // PdNet
            }

            if (elements[33] != null)
            {
                elements[33] = elements[33].PadRight(20); // MtCommi
            }

            if (elements[34] != null)
            {
                elements[34] = elements[34].PadRight(20); // TxCommi
            }

            if (elements[35] != null)
            {
                elements[35] = elements[35].PadRight(20); // CoeffEu
            }

            if (elements[36] != null)
            {
                elements[36] = elements[36].PadRight(20); // CoeffMn
            }

            if (elements[37] != null)
            {
                // Lot is a plain string padded to 13.
                elements[37] = elements[37].PadRight(13); // Lot
            }

            if (elements[38] != null)
            {
                elements[38] = elements[38].PadRight(20); // DtFac
            }

            if (elements[39] != null)
            {
                // OriNrLigne is Int32 text padded to 4, the same width as NrLigColComp at index
                // 46.
                elements[39] = elements[39].PadRight(4); // OriNrLigne
            }

            if (elements[40] != null)
            {
                // PrRevientEmbal through Degre (indexes 40 to 43) are Float texts at width 20.
                elements[40] = elements[40].PadRight(20); // PrRevientEmbal
            }

            if (elements[41] != null)
            {
                elements[41] = elements[41].PadRight(20); // PrRevientCondi
            }

            if (elements[42] != null)
            {
                elements[42] = elements[42].PadRight(20); // PMPAArtAss
            }

            if (elements[43] != null)
            {
                elements[43] = elements[43].PadRight(20); // Degre
            }

            if (elements[44] != null)
            {
                elements[44] = elements[44].PadRight(20); // ZlDate1
            }

            if (elements[45] != null)
            {
                // ZlAlpha1 is a plain string padded to 15, like Artic at index 7.
                elements[45] = elements[45].PadRight(15); // ZlAlpha1
            }

            if (elements[46] != null)
            {
                elements[46] = elements[46].PadRight(4); // NrLigColComp
            }

            if (elements[47] != null)
            {
                // ArticStat, DocStat and TypeCompo (indexes 47, 50 and 51) are padded to width 1,
                // so an empty value becomes a single space.
                elements[47] = elements[47].PadRight(1); // ArticStat
            }

            if (elements[48] != null)
            {
                elements[48] = elements[48].PadRight(7); // Clien
            }

            if (elements[49] != null)
            {
                // Element 49 is Dt, the only DateTime field, yet it is padded to 8 rather than 20;
                // a longer date-time text is kept whole.
                elements[49] = elements[49].PadRight(8); // Dt
            }

            if (elements[50] != null)
            {
                elements[50] = elements[50].PadRight(1); // DocStat
            }

            if (elements[51] != null)
            {
                elements[51] = elements[51].PadRight(1); // TypeCompo
            }

            if (elements[52] != null)
            {
                // GTIN is read as a string and padded to 14, so a shorter code gets trailing
                // spaces, not leading zeros.
                elements[52] = elements[52].PadRight(14); // GTIN
            }

            if (elements[53] != null)
            {
                elements[53] = elements[53].PadRight(20); // DLUO
            }

            if (elements[54] != null)
            {
                elements[54] = elements[54].PadRight(20); // DLC
            }

            if (elements[55] != null)
            {
                // From MtDroits to Surface (indexes 55 to 64) every value is Float text at width
                // 20.
                elements[55] = elements[55].PadRight(20); // MtDroits
            }

            if (elements[56] != null)
            {
                elements[56] = elements[56].PadRight(20); // MtCommiDroits
            }

            if (elements[57] != null)
            {
                elements[57] = elements[57].PadRight(20); // MtTtcPort
            }

            if (elements[58] != null)
            {
                elements[58] = elements[58].PadRight(20); // MtHtPort
            }

            if (elements[59] != null)
            {
                elements[59] = elements[59].PadRight(20); // MtTtcRistourne
            }

            if (elements[60] != null)
            {
                elements[60] = elements[60].PadRight(20); // MtHtRistourne
            }

            if (elements[61] != null)
            {
                elements[61] = elements[61].PadRight(20); // MtCommiRistourne
            }

            if (elements[62] != null)
            {
                elements[62] = elements[62].PadRight(20); // MtCommiPort
            }

            if (elements[63] != null)
            {
                elements[63] = elements[63].PadRight(20); // Duree
            }

            if (elements[64] != null)
            {
                elements[64] = elements[64].PadRight(20); // Surface
            }

            if (elements[65] != null)
            {
                // TvaAutoLiquidation is a string padded to 2.
                elements[65] = elements[65].PadRight(2); // TvaAutoLiquidation
            }

            if (elements[66] != null)
            {
                // ListeContenantCode gets the widest padding in this line, 100 characters.
                elements[66] = elements[66].PadRight(100); // ListeContenantCode
            }

            if (elements[67] != null)
            {
                elements[67] = elements[67].PadRight(20); // Eq75
            }

            if (elements[68] != null)
            {
                // Eq75Loge at index 68 is the last element, a Float text at width 20 like Eq75. A
                // field added to the reader array needs its own padding step after this one.
                elements[68] = elements[68].PadRight(20); // Eq75Loge
            }
        }
    }
}
