namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    using System;
    using System.Data;
    using System.Globalization;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common.DAL;
    using System.CodeDom.Compiler;
    using Lanlavik.GC.GestionCom.Divers;

    [GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteTaxeDocDAL : ArchiveEntiteDALBase
    {
        internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
        {
            commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
            commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(TypeDocVente, "@TypeDoc"));
        }

        internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
        {
            return "SELECT v.Docen,v.TypDoc,v.Socie,v.Taxe,v.Tva,v.TauxTva,v.MtBase,v.Mt,v.CoeffEu,v.CoeffMn FROM QUID.doctax v JOIN QUID.docen d ON v.Docen = d.Nr AND v.TypDoc = d.TypDoc AND v.Socie = d.Socie JOIN @TypeDoc t ON v.TypDoc = t.Value WHERE d.Socie = @Socie AND d.Dt BETWEEN @DtMin AND @DtMax";
        }

        internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
        {
            return new string[]
            {
                dataReader.GetNullableStringValue(0),
                dataReader.GetNullableStringValue(1),
                dataReader.GetNullableStringValue(2),
                dataReader.GetNullableStringValue(3),
                dataReader.GetNullableStringValue(4),
                dataReader.GetNullableFloatStringValue(5, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(6, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(7, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(8, CultureInfo.InvariantCulture),
                dataReader.GetNullableFloatStringValue(9, CultureInfo.InvariantCulture),
            };
        }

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
                elements[2] = elements[2].PadRight(7);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(5);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(2);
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
                elements[8] = elements[8].PadRight(20);
            }
            if (elements[9] != null)
            {
                elements[9] = elements[9].PadRight(20);
            }
        }


    }
}
