// Stands in for the maker's per-property results of a BusinessResult (PropertiesRef[name]): each
// property's violations are tagged with its name and also count in the owning result; the property
// results can be listed (PropertyRef) and carried over to another entity's result (Add).
using System.Collections;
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

    public partial class PropertiesResults : IEnumerable<PropertyRef>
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
                    result = new PropertyRef(propertyName) { Parent = _owner };
                    _results.Add(propertyName, result);
                }
                return result;
            }
        }

        /// <summary>Carries a property result over: its violations count under the same property name here.</summary>
        public void Add(PropertyRef propertyRef)
        {
            this[propertyRef.PropertyName].Violations.Merge(propertyRef.Violations);
        }

        public IEnumerator<PropertyRef> GetEnumerator()
        {
            foreach (BusinessResult result in _results.Values)
            {
                yield return (PropertyRef)result;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The result of one property of an entity.</summary>
    public partial class PropertyRef : BusinessResult
    {
        internal PropertyRef(string propertyName) { PropertyName = propertyName; }

        public string PropertyName { get; private set; }
    }
}
