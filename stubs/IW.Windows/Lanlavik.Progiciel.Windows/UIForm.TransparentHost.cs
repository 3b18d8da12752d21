// Stands in for the maker's form setting TransparentHost (Lanlavik.Progiciel.Windows.UIForm): whether the window the form is
// shown in is transparent (no frame, no background of its own: the form draws all that shows, as the till's touch screens do).
namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>True when the form's window has no frame nor background of its own; false by default.</summary>
        public virtual bool TransparentHost { get { return false; } }
    }
}
