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
    }
}
