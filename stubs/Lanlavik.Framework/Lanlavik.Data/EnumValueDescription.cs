// Stand-in for the maker's framework (Lanlavik.Data): the forms of EnumValueDescription that the
// GestionCom enums use: a resource-file description with a sort order, and values kept out of lookups.
namespace Lanlavik.Data
{
    public partial class EnumValueDescriptionAttribute
    {
        private bool _visibleInLookup = true;

        public EnumValueDescriptionAttribute(string description, string resourceName, int sortOrder)
        {
            this.description = description;
            this.resourceName = resourceName;
            this.sortOrder = sortOrder;
        }

        /// <summary>False for a value that lookups do not offer.</summary>
        public bool VisibleInLookup
        {
            get { return _visibleInLookup; }
            set { _visibleInLookup = value; }
        }
    }
}
