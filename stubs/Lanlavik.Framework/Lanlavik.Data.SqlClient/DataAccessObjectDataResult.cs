// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessObjectDataResult): what a command that
// reads no rows did, under the name the integrity DAL gives it (CommandResult, the number of rows it changed).
namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessObjectDataResult
    {
        public int CommandResult { get; set; }

        public static implicit operator DataAccessObjectDataResult(DataAccessCommandResult result)
        {
            return new DataAccessObjectDataResult { CommandResult = result.CommandResult };
        }
    }
}
