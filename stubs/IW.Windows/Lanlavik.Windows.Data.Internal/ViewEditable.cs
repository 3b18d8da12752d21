// Stands in for the maker's view base as an editable object (Lanlavik.Data.OwnedEditableObjectBase): its BeginEdit,
// EndEdit, CancelEdit and IsEditing (ViewEditing.cs) are the object's edit.
namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity> : Lanlavik.Data.OwnedEditableObjectBase { }
}
