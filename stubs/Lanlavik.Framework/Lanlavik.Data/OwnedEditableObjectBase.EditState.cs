// Stands in for the maker's editable object base (Lanlavik.Data.OwnedEditableObjectBase): where the object stands in its
// edit (a list view reads it of its items).
namespace Lanlavik.Data
{
    public partial interface OwnedEditableObjectBase
    {
        EditState EditState { get; }
    }
}
