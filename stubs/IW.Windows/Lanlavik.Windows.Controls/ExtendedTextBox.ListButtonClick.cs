// Stands in for the maker's text box list button (Lanlavik.Windows.Controls.ExtendedTextBox.ListButtonClick): the text box
// raises ListButtonClick when its list is asked for (Alt+Down, the list button's key), before its owner opens the list.
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedTextBox
    {
        public static readonly RoutedEvent ListButtonClickEvent = EventManager.RegisterRoutedEvent("ListButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExtendedTextBox));

        /// <summary>Raised when the list of the text box is asked for.</summary>
        public event RoutedEventHandler ListButtonClick { add { AddHandler(ListButtonClickEvent, value); } remove { RemoveHandler(ListButtonClickEvent, value); } }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.SystemKey == Key.Down && (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
                RaiseEvent(new RoutedEventArgs(ListButtonClickEvent, this));
        }
    }
}
