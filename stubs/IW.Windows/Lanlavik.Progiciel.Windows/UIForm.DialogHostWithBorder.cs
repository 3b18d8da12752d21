// Stands in for the maker's form setting DialogHostWithBorder (Lanlavik.Progiciel.Windows.UIForm): whether the dialog
// host draws a border of its own round the form; a form that is shown inside a parent UIContentPanel answers false.
namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>True when the dialog host gives the form a border of its own (the default).</summary>
        public virtual bool DialogHostWithBorder { get { return true; } }
    }
}
