// Stand-in for the maker's framework (Lanlavik.Data.BusinessViolation.IdResource, Parameters): the resource key a violation
// was added with, before its arguments are put in, and those arguments.
using System.Runtime.Serialization;

namespace Lanlavik.Data
{
    public partial class BusinessViolation
    {
        [DataMember] public string IdResource { get; set; }

        /// <summary>The arguments the violation's message was formatted with (as Arguments).</summary>
        public object[] Parameters { get { return Arguments; } }
    }
}
