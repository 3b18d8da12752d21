// Stands in for the maker's form toolbar (Lanlavik.Progiciel.Windows.UIForm.ContextualTabGroupSource): the contextual tab
// group that a form adds to the shell's toolbar while it is shown.
using Lanlavik.Windows.Input;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        public ToolBarContextualTabGroupAction ContextualTabGroupSource { get; set; }
    }
}
