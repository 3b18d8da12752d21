// Stands in for the maker's hook of an item module (Lanlavik.Windows.Data.UIItemModule.BeginEdit(OwnedEditableObjectBase)):
// called when one of the module's views (its current item) starts its edit, with that view, so that a module can mark
// what follows the start of an entry.
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>A module told which of its views started an edit.</summary>
    internal interface IEditionDeclencheeParUneVue
    {
        void EditionDeclenchee(OwnedEditableObjectBase vue);
    }

    public abstract partial class UIItemModule<TEntity, TView> : IEditionDeclencheeParUneVue
    {
        protected virtual void BeginEdit(OwnedEditableObjectBase triggerObject) { }

        void IEditionDeclencheeParUneVue.EditionDeclenchee(OwnedEditableObjectBase vue) { BeginEdit(vue); }
    }
}
