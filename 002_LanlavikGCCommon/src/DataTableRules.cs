// Missing from the first commit, written from its callers (the print DALs of parts 006 and 014): copies what a reader returns
// into a table of the given name, for the prints.
using System.Data;

namespace Lanlavik.GC.Common
{
    public static partial class DataTableRules
    {
        public static DataTable ConvertDataReaderToDataTable(IDataReader reader, string nomTable)
        {
            var table = new DataTable(nomTable);
            table.Load(reader);
            return table;
        }
    }
}
