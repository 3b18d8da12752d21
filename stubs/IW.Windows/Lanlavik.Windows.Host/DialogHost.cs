// Stands in for the maker's dialog host (Lanlavik.Windows.Host.DialogHost): the panel a form is shown in by UIForm.ShowDialog
// (the form's Parent), with the host's buttons below it; a form that sets the host's DialogHostButton gets those buttons
// instead (None: no host button, the form closes itself).
using System;
using System.Windows.Controls;

namespace Lanlavik.Windows.Host
{
    public partial class DialogHost : DockPanel
    {
        private readonly Action<DialogHostButton> _construireBoutons;
        private DialogHostButton _dialogHostButton;

        public DialogHost(Action<DialogHostButton> construireBoutons)
        {
            if (construireBoutons == null) throw new ArgumentNullException("construireBoutons");
            _construireBoutons = construireBoutons;
        }

        /// <summary>The buttons the host shows below the form.</summary>
        public DialogHostButton DialogHostButton
        {
            get { return _dialogHostButton; }
            set { _dialogHostButton = value; _construireBoutons(value); }
        }
    }
}
