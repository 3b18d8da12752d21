// Stands in for the maker's framework: the messages of every violation of a business result, one per line
// (called by part 014's stock-movement purge to trace a failed progress record).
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
