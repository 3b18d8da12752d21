// Stands in for the maker's dialog host (Lanlavik.Windows.Host.DialogHost): the part of a form's modal window that holds the
// form and the host's buttons; setting its buttons to None takes them away, so that the form is driven by its own controls.
using System.Windows.Controls;

namespace Lanlavik.Windows.Host
{
    public class DialogHost : DockPanel
    {
        private readonly Panel _boutons;
        private DialogHostButton _dialogHostButton;

        public DialogHost(DialogHostButton dialogHostButton, Panel boutons)
        {
            _dialogHostButton = dialogHostButton;
            _boutons = boutons;
        }

        public DialogHostButton DialogHostButton
        {
            get { return _dialogHostButton; }
            set
            {
                _dialogHostButton = value;
                if (value == DialogHostButton.None)
                {
                    _boutons.Children.Clear();
                }
            }
        }
    }
}
