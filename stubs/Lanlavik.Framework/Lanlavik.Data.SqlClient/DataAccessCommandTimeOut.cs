// Stands in for the framework's command time-out settings (DataAccessCommand.TimeOut, TimeOutLevel) that
// part 014's stock printout and stock DALs set before a long query: they set the SqlCommand's time-out.
namespace Lanlavik.Data.SqlClient
{
    /// <summary>Time-out level of a command: Long for queries over wide periods.</summary>
    public enum DataAccessCommandTimeoutLevel
    {
        Normal,
        Long
    }

    public partial class DataAccessCommand
    {
        /// <summary>No file shows this value; chosen: ten minutes, as CommonCst.CommandTimeOut.TO_10Minutes.</summary>
        private const int LongTimeOutSeconds = 600;

        /// <summary>The command's time-out in seconds (null gives back ADO.NET's default, 30).</summary>
        public int? TimeOut
        {
            get { return command.CommandTimeout; }
            set { command.CommandTimeout = value ?? 30; }
        }

        private DataAccessCommandTimeoutLevel timeOutLevel;

        /// <summary>Long raises the time-out to at least ten minutes.</summary>
        public DataAccessCommandTimeoutLevel TimeOutLevel
        {
            get { return timeOutLevel; }
            set
            {
                timeOutLevel = value;
                if (value == DataAccessCommandTimeoutLevel.Long && command.CommandTimeout != 0 && command.CommandTimeout < LongTimeOutSeconds)
                {
                    command.CommandTimeout = LongTimeOutSeconds;
                }
            }
        }
    }
}
