// Stand-in for the maker's framework (Lanlavik): the ordering of date intervals, by start then end (no date first).
using System;

namespace Lanlavik.Progiciel.Data
{
    public partial class DateTimeInterval : IComparable<DateTimeInterval>
    {
        public int CompareTo(DateTimeInterval other)
        {
            if (other == null)
                return 1;
            int resultat = Nullable.Compare(StartDate, other.StartDate);
            return resultat != 0 ? resultat : Nullable.Compare(EndDate, other.EndDate);
        }
    }
}
