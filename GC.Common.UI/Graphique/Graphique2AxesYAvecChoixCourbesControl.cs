// GC's own control (GC.Common.UI), missing from the first commit, written from its callers (part 015's commercial-action
// statistics): the comparative chart with two Y axes and a choice of curves that the synthesis tab places in its XAML;
// the statistics form looks up its drawing area by the name xZoneGraphique (FindName gives null when none is named).
using Lanlavik.Windows;

namespace Lanlavik.GC.Common.Graphique
{
    public class Graphique2AxesYAvecChoixCourbesControl : UIControl
    {
    }
}
