// Missing from the first commit, written from its callers (parts 006 and 014's printout DALs): a text
// as an SQL string literal (quotes doubled), for fixed codes written into a query.
namespace Lanlavik.GC.Common
{
    public static partial class StringHelperGc
    {
        /// <summary>The text between single quotes, its own quotes doubled (null gives '').</summary>
        public static string QuotedString(string valeur)
        {
            return "'" + (valeur ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
