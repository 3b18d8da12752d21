// Missing from the first commit, written from the screens that place it (shipment selection, planning dashboards,
// works lists of customers and suppliers): the ribbon where the window's saved filter is chosen. The screens name it
// and nothing more; its filters are those of the screen's EtatFenetreManagerModule.
using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    /// <summary>The ribbon of a window's saved filters.</summary>
    public class RubanFiltreVisuelChoixControl : UserControl
    {
    }
}
