// Stands in for the maker's list view as an editable object (Lanlavik.Windows.Data.ListView<TView>, a
// System.ComponentModel.IEditableObject; its BeginEdit and EndEdit stand in ListViewEdition.cs and ListView.cs): cancelling
// its edit puts back the values of every item being edited.
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView> : System.ComponentModel.IEditableObject
    {
        /// <summary>Cancels the edit of every item being edited.</summary>
        public void CancelEdit()
        {
            foreach (var vue in this.OfType<OwnedEditableObjectBase>().Where(v => v.IsEditing).ToList())
            {
                vue.CancelEdit();
            }
        }
    }
}
