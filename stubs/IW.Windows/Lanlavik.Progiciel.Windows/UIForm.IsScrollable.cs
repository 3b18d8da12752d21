// Stands in for the maker's form settings IsScrollable (Lanlavik.Progiciel.Windows.UIForm) and UIManager.IsDialogShowing:
// a form shown in its modal window tells so; made scrollable there, the window's content scrolls and keeps the size
// the form is given.
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        private bool _isScrollable;

        /// <summary>True while the form is shown in its modal window.</summary>
        internal bool EstAfficheEnDialogue
        {
            get { return _host != null; }
        }

        /// <summary>Whether the content of the form's modal window scrolls.</summary>
        public bool IsScrollable
        {
            get { return _isScrollable; }
            set
            {
                _isScrollable = value;
                if (_host == null) return;
                var contenu = _host.Content as UIElement;
                if (value && !(contenu is ScrollViewer))
                {
                    _host.Content = null;
                    _host.SizeToContent = SizeToContent.Manual;
                    _host.Content = new ScrollViewer { Content = contenu, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
                }
            }
        }
    }
}

namespace Lanlavik.Windows
{
    public sealed partial class UIManager
    {
        /// <summary>Whether this form is shown in a modal window.</summary>
        public bool IsDialogShowing(object form)
        {
            var uiForm = form as Lanlavik.Progiciel.Windows.UIForm;
            return uiForm != null && uiForm.EstAfficheEnDialogue;
        }
    }
}
