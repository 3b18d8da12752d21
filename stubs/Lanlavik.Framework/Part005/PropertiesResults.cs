// Stands in for the maker's per-property results of a BusinessResult (PropertiesRef[name]): each
// property's violations are tagged with its name and also count in the owning result.
using System.Collections.Generic;

namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        private PropertiesResults _propertiesRef;

        public PropertiesResults PropertiesRef
        {
            get { return _propertiesRef ?? (_propertiesRef = new PropertiesResults(this)); }
        }
    }

    public partial class PropertiesResults
    {
        private readonly BusinessResult _owner;
        private readonly Dictionary<string, BusinessResult> _results = new Dictionary<string, BusinessResult>();

        internal PropertiesResults(BusinessResult owner) { _owner = owner; }

        public BusinessResult this[string propertyName]
        {
            get
            {
                BusinessResult result;
                if (!_results.TryGetValue(propertyName, out result))
                {
                    result = new PropertyBusinessResult(propertyName) { Parent = _owner };
                    _results.Add(propertyName, result);
                }
                return result;
            }
        }

        private sealed class PropertyBusinessResult : BusinessResult
        {
            internal PropertyBusinessResult(string propertyName) { PropertyName = propertyName; }
            internal string PropertyName { get; private set; }
        }
    }
}
