namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteDetailTaxeDocDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{DataReaderExtensions.GetNullableStringValue(dataReader,0),
            DataReaderExtensions.GetNullableStringValue(dataReader,1),
            DataReaderExtensions.GetNullableStringValue(dataReader,2),
            DataReaderExtensions.GetNullableInt32StringValue(dataReader,3,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableStringValue(dataReader,4),
            DataReaderExtensions.GetNullableStringValue(dataReader,5),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,6,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,7,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,8,System.Globalization.CultureInfo.InvariantCulture),
            DataReaderExtensions.GetNullableFloatStringValue(dataReader,9,System.Globalization.CultureInfo.InvariantCulture)};
        }

        internal override void AlimenterRequeteParam(Lanlavik.Data.SqlClient.DataAccessCommand commande, Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            commande.SetParam("DtMin",filtre.DateIntervaleExercice.StartDate);
            commande.SetParam("DtMax",filtre.DateIntervaleExercice.EndDate);
            commande.SetParam(Lanlavik.GC.Common.DAL.SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(Lanlavik.GC.GestionCom.Divers.Archive.DAL.ArchiveEntiteDALBase.TypeDocVente,"@TypeDoc"));
        }

        internal override string DonnerRequeteTexte(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            return "SELECT v.Docen,v.TypDoc,v.Socie,v.NrLigne,v.Taxe,v.Tva,v.MtBase,v.Mt,v.CoeffEu,v.CoeffMn " +
                    "FROM QUID.doclitax v " +
                    "JOIN QUID.docen d ON v.Docen = d.Nr AND v.TypDoc = d.TypDoc AND v.Socie = d.Socie " +
                    "JOIN @TypeDoc t ON v.TypDoc = t.Value " +
                    "WHERE v.Socie = @Socie AND d.Dt BETWEEN @DtMin AND @DtMax";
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
                elements[3] = elements[3].PadRight(4);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(5);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(2);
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
