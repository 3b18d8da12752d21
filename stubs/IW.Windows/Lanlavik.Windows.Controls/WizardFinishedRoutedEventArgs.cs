// Stand-in for the maker's wizard control (Lanlavik.Windows.Controls, IW.Windows): the routed end of a wizard,
// cancelled or finished.
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public class WizardFinishedRoutedEventArgs : RoutedEventArgs
    {
        public WizardFinishedRoutedEventArgs(RoutedEvent routedEvent, object source, bool isCanceled)
            : base(routedEvent, source)
        {
            IsCanceled = isCanceled;
        }

        public bool IsCanceled { get; private set; }
    }
}
