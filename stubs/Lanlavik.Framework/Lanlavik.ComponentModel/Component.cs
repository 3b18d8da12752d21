// Stands in for the maker's component base (Lanlavik.ComponentModel.Component), which the quick catalogue's form names in a
// using alias (CatalogueRapideForm: using Component = Lanlavik.ComponentModel.Component) and calls nothing of.
namespace Lanlavik.ComponentModel
{
    public partial class Component
    {
    }
}
