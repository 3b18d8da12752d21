// Stands in for more of the maker's form and increment events (Lanlavik.Progiciel.Windows.UIForm.Closing,
// Lanlavik.Windows.Controls.GradualAction and IncrementRoutedEventArgs.Action): a form is told its window is closing
// (and may keep it open); a step of a text box's value is an increase or a decrease after its sign.
using System.ComponentModel;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        /// <summary>The window showing the form is closing; a handler may cancel.</summary>
        public event CancelEventHandler Closing;

        public virtual void OnClosing(CancelEventArgs e)
        {
            var handler = Closing;
            if (handler != null) handler(this, e);
        }
    }
}

namespace Lanlavik.Windows.Controls
{
    public enum GradualAction
    {
        IncreaseActionTaken,
        DecreaseActionTaken,
        // the names the regional settings entry reads the same actions under
        Increment = IncreaseActionTaken,
        Decrement = DecreaseActionTaken,
    }

    public partial class IncrementRoutedEventArgs
    {
        public GradualAction Action { get { return Increment < 0 ? GradualAction.DecreaseActionTaken : GradualAction.IncreaseActionTaken; } }
    }
}
