// Stands in for the maker's dialog host's save button (Lanlavik.Progiciel.Windows.UIForm shown with DialogHostButton.SaveCancel):
// the button saves the form's module through its manager (its Save command) before the window closes with DialogResult.Valider;
// a save that does not go through keeps the window open.
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        private bool EnregistrerModule()
        {
            var propriete = InternalModule == null ? null : InternalModule.GetType().GetProperty("Manager");
            var manager = propriete == null ? null : propriete.GetValue(InternalModule) as ModuleManager;
            return manager == null || manager.Save();
        }
    }
}
