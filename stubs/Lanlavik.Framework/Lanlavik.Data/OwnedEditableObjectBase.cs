// Stands in for the maker's editable object base (Lanlavik.Data.OwnedEditableObjectBase): an object whose edit begins,
// ends or is cancelled; the screens cast their views to it. Here the views implement it (stubs/IW.Windows/Lanlavik.Windows.Data.Internal).
namespace Lanlavik.Data
{
    public partial interface OwnedEditableObjectBase
    {
        bool IsEditing { get; }
        void BeginEdit();
        void EndEdit();
        void CancelEdit();
    }
}
