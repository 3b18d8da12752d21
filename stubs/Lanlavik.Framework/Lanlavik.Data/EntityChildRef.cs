// Stands in for the maker's per-entity results under a property of a BusinessResult
// (PropertiesRef["Details"].EntityChildRef[line]): the results of the collection's items, each
// counting in the property's result.
namespace Lanlavik.Data
{
    public partial class BusinessResult
    {
        public EntitiesResults EntityChildRef
        {
            get { return EntitiesRef; }
        }
    }
}
