// Stands in for the maker's form (Lanlavik.Progiciel.Windows.UIForm): OnSelected, called each time the window the form is
// shown in becomes the selected (active) one; a form overrides it to refresh what changed while it was in the background.
namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>The form's window was selected again.</summary>
        public virtual void OnSelected()
        {
        }
    }
}
