// Stands in for the maker's framework (Lanlavik.Data.BusinessResult.GetAllViolationMessages): the messages of all the
// result's violations, one a line.
using System;
using System.Linq;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public string GetAllViolationMessages()
        {
            return string.Join(Environment.NewLine, Violations.Select(v => v.Message));
        }

        /// <summary>The messages of the result's violations of this kind, one a line.</summary>
        public string GetAllViolationMessages(int errorKind)
        {
            return string.Join(Environment.NewLine, Violations.Where(v => v.ErrorKind == errorKind).Select(v => v.Message));
        }
    }
}
