// Stand-in for the maker's framework (Lanlavik.Data.BusinessViolation.IdResource): the resource key a violation
// was added with, before its arguments are put in.
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    public partial class BusinessViolation
    {
        [DataMember] public string IdResource { get; set; }
    }
}
