// Stand-in for the maker's framework (Lanlavik): an interval of dates, each end optional.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data
{
    public partial class DateTimeInterval
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }
    }
}
