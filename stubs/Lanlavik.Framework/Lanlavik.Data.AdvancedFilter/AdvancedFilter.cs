// Stand-in for the maker's framework (Lanlavik.Data.AdvancedFilter): the elements and fields of an
// advanced search filter that lookup filters carry to the services.
using System.Runtime.Serialization;

namespace Lanlavik.Data.AdvancedFilter
{
    [DataContract]
    public partial class FilterElement
    {
    }

    [DataContract]
    public partial class FilterField
    {
    }
}
