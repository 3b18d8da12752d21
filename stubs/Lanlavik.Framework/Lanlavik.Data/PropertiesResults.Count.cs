// Stands in for more of the maker's per-property results (PropertiesRef.Count, PropertiesRef[index]): how many properties
// have a result, and the result of one of them by its position (in the order the properties were first named; the document
// interop manager reads the first property's first violation).
using System.Linq;

namespace Lanlavik.Data
{
    public partial class PropertiesResults
    {
        public int Count
        {
            get { return _results.Count; }
        }

        public PropertyRef this[int index]
        {
            get { return this.ElementAt(index); }
        }
    }
}
