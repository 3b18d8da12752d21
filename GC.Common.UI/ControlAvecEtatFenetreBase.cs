// Missing from the first commit, written from the screens that derive from it (the works lists of customers and
// suppliers, TravauxClientControl and TravauxFournisseurControl, whose XAML roots in it): the base of a screen's
// control whose window state (EtatFenetre: saved filters and column layout) is kept by its module. The XAML names it
// and nothing more.
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    /// <summary>The base of a control whose window state is kept by its module.</summary>
    public class ControlAvecEtatFenetreBase : UIControl
    {
    }
}
