// Stands in for the maker's form setting AutoDeleteAvailable (Lanlavik.Progiciel.Windows.UIForm): on a form that
// allows it, the Delete command (the Delete key) asks the form's module to delete its current item.
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>Whether the Delete command deletes the module's current item.</summary>
        public bool AutoDeleteAvailable { get; set; }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Handled || !AutoDeleteAvailable || e.Key != Key.Delete || e.OriginalSource is System.Windows.Controls.Primitives.TextBoxBase) return;
            var manager = Lanlavik.Windows.Data.ModuleManager.De(InternalModule);
            if (manager != null) e.Handled = manager.Delete();
        }
    }
}
