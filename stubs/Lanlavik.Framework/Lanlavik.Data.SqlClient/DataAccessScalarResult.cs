// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessScalarResult): the value a command read,
// converted to the type its caller reads (null when the command read no value or a database null).
using System;

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessScalarResult
    {
        public int? CommandResultAsInt
        {
            get { return CommandResult == null ? (int?)null : Convert.ToInt32(CommandResult); }
        }

        public decimal? CommandResultAsDecimal
        {
            get { return CommandResult == null ? (decimal?)null : Convert.ToDecimal(CommandResult); }
        }

        public double? CommandResultAsDouble
        {
            get { return CommandResult == null ? (double?)null : Convert.ToDouble(CommandResult); }
        }

        public Guid? CommandResultAsGuid
        {
            get { return CommandResult == null ? (Guid?)null : CommandResult is Guid ? (Guid)CommandResult : new Guid(CommandResult.ToString()); }
        }
    }
}
