// Stand-in for the maker's framework (Lanlavik.Progiciel.Data): a span of dates.
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data
{
    [DataContract]
    public partial class DateTimeInterval
    {
    }
}
