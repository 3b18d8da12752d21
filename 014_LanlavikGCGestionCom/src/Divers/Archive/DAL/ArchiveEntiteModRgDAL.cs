namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
    [System.CodeDom.Compiler.GeneratedCode("GCSCRUD\\Archivage\\ArchiveEntiteDAL.tt", "1.0.0.0")]
    internal class ArchiveEntiteModRgDAL : ArchiveEntiteDALBase
    {
        internal override string[] AlimenterDepuisDataReader(System.Data.IDataReader dataReader)
        {
            return new string[]{DataReaderExtensions.GetNullableStringValue(dataReader,0),
                DataReaderExtensions.GetNullableStringValue(dataReader,1),
                DataReaderExtensions.GetNullableStringValue(dataReader,2),
                DataReaderExtensions.GetNullableStringValue(dataReader,3),
                DataReaderExtensions.GetNullableStringValue(dataReader,4),
                DataReaderExtensions.GetNullableStringValue(dataReader,5)};
        }

        internal override void AlimenterRequeteParam(Lanlavik.Data.SqlClient.DataAccessCommand commande, Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {

        }

        internal override string DonnerRequeteTexte(Lanlavik.GC.GestionCom.Divers.ArchiveExerciceListe filtre)
        {
            return "SELECT Code,Lib,TypRg,EdBor,CptBq,Devise " +
                    @"
                    FROM QUID.modrg v";
        }

        internal override void FormaterLigne(string[] elements)
        {
            if (elements[0] != null)
            {
                elements[0] = elements[0].PadRight(5);
            } 
            if (elements[1] != null)
            {
                elements[1] = elements[1].PadRight(30);
            }
            if (elements[2] != null)
            {
                elements[2] = elements[2].PadRight(1);
            }
            if (elements[3] != null)
            {
                elements[3] = elements[3].PadRight(1);
            }
            if (elements[4] != null)
            {
                elements[4] = elements[4].PadRight(10);
            }
            if (elements[5] != null)
            {
                elements[5] = elements[5].PadRight(3);
            }
        }
    }
}
