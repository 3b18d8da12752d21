// Stands in for the maker's empty entity (Lanlavik.Windows.Data.EmptyEntity): the parameters of a lookup that takes none.
namespace Lanlavik.Windows.Data
{
    public partial class EmptyEntity { }
}
