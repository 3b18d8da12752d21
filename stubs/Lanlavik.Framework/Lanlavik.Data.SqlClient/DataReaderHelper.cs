// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessReaderResult.GetValue with a default):
// a column of the current row read by name, the given default for a database null.
using Lanlavik.Data;

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessReaderResult
    {
        public T GetValue<T>(string name, T defaultValue)
        {
            return DataReaderHelper.GetValue(this, name, defaultValue);
        }
    }
}
