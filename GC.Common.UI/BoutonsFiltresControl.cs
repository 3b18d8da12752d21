// Missing from the first commit, written from the screens that place it (planning dashboard filter, works lists of
// customers and suppliers, connector history filter): the row of a filter panel's buttons. The screens name it and
// nothing more (no member is read or set); the filters it applies are those of the screen's module.
using System.Windows.Controls;

namespace Lanlavik.GC.Common
{
    /// <summary>The buttons row of a filter panel.</summary>
    public class BoutonsFiltresControl : UserControl
    {
    }
}
