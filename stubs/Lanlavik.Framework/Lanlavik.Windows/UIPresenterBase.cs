// Stands in for the maker's framework (Lanlavik.Windows.UIPresenterBase): how a form or a lookup is presented (the till
// shows its windows and lookups in the touch presentation), and the presentation a lookup helper opens its lookup with;
// a presentation may show a lookup its own way (ShowLookup).
namespace Lanlavik.Windows
{
    public abstract class UIPresenterBase
    {
        /// <summary>Shows a lookup (its module, and its screen or none) and gives the result it is closed with; null: the
        /// presentation shows it as the standard one does (a modal window).</summary>
        public virtual DialogResult? ShowLookup(object module, object screen)
        {
            return null;
        }
    }
}

namespace Lanlavik.Windows.Controls
{
    public partial class LookupHelper
    {
        /// <summary>The presentation the lookup opens in (null: the standard one).</summary>
        public Lanlavik.Windows.UIPresenterBase Presenter { get; private set; }

        public void SetPresenter(Lanlavik.Windows.UIPresenterBase presenter)
        {
            Presenter = presenter;
        }
    }
}
