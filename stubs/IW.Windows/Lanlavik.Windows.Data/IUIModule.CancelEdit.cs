// Stands in for the maker's cancel of a module's edit as its views see it (Lanlavik.Windows.Data.IUIModule.CancelEdit):
// the grouped update of customers/suppliers (015's MajGroupeeClientFournisseurDetailUIView) ends its module's edit once
// none of its rows is still changed. Every module is a view (ViewBase), whose CancelEdit puts back what the edit kept.
namespace Lanlavik.Windows.Data
{
    public partial interface IUIModule
    {
        void CancelEdit();
    }
}
