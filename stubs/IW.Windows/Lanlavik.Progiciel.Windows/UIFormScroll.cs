// Stands in for the maker's form setting IsScrollableDefault (Lanlavik.Progiciel.Windows.UIForm): whether the host gives the
// form an outer scroll viewer; a form whose XAML scrolls by itself answers false.
namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>True when the host is to wrap the form in a scroll viewer (the default).</summary>
        public virtual bool IsScrollableDefault { get { return true; } }
    }
}
