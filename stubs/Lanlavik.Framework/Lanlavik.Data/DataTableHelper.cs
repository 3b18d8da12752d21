// Stands in for the maker's table helper (Lanlavik.Data.DataTableHelper.ImportXmlDataReaderFile): reads a table written as
// XML (its schema inside the file, or inferred from the data) and puts it in place of the table given, or, when asked not
// to replace it, adds its rows to the table given.
using System.Data;

namespace Lanlavik.Data
{
    public static class DataTableHelper
    {
        public static void ImportXmlDataReaderFile(ref DataTable table, string fichier, bool remplacer)
        {
            var donnees = new DataSet();
            donnees.ReadXml(fichier, XmlReadMode.Auto);
            DataTable lue = donnees.Tables.Count > 0 ? donnees.Tables[0] : new DataTable();
            donnees.Tables.Remove(lue);
            if (table == null || remplacer)
            {
                if (table != null)
                {
                    table.Dispose();
                }
                table = lue;
            }
            else
            {
                table.Merge(lue, false, MissingSchemaAction.Add);
            }
        }
    }
}
