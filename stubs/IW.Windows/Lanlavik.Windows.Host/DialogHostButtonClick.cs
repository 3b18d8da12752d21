// Stands in for the maker's dialog-host button click (Lanlavik.Windows.Host.DialogHostFlags,
// DialogHostButtonClickEventArgs/-Handler and UIForm.DialogButtonClick): when a button of the form's
// dialog window is clicked, the form hears which one, with the form's parameter, and may change the
// window's result (None keeps the window open). No file shows the flags' codes: the names are the
// ones the files use (Ok and OkButton are the same buttons as OK and OKButton).
using System;

namespace Lanlavik.Windows.Host
{
    public enum DialogHostFlags
    {
        None, OK, Cancel, Yes, No, Close, OKButton, CancelButton, YesButton, Button1, Button2, Button3,
        ButtonCustom1, ButtonCustom2, CUSTOM, DefaultCancel, IsCancel, IsClose, IsDefault, Response1, Response2,
        UICancelButton, UIValidButton, Recevoir,
        // the till's mail dialog's send and print buttons (their results are DialogResult.Send and AdvancedCommand)
        Send, AdvancedCommand,
        Ok = OK, OkButton = OKButton,
    }

    public partial class DialogHostButtonClickEventArgs : EventArgs
    {
        public DialogHostButtonClickEventArgs(DialogHostFlags action, DialogResult dialogResult, object param)
        {
            Action = action;
            DialogResult = dialogResult;
            Param = param;
        }

        /// <summary>The button clicked.</summary>
        public DialogHostFlags Action { get; private set; }

        /// <summary>The window's result once the handlers ran; None keeps the window open.</summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>The parameter the form was opened with.</summary>
        public object Param { get; private set; }
    }

    public delegate void DialogHostButtonClickEventHandler(object sender, DialogHostButtonClickEventArgs e);
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;

    public partial class UIForm
    {
        public event DialogHostButtonClickEventHandler DialogButtonClick;

        /// <summary>Tells the form's handlers that a dialog button was clicked; gives the window's result.</summary>
        protected DialogResult OnDialogButtonClick(DialogResult chosen)
        {
            var handler = DialogButtonClick;
            if (handler == null) return chosen;
            var e = new DialogHostButtonClickEventArgs(FlagOf(chosen), chosen, Param);
            handler(this, e);
            return e.DialogResult;
        }

        private static DialogHostFlags FlagOf(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return DialogHostFlags.OK;
                case DialogResult.Yes: return DialogHostFlags.Yes;
                case DialogResult.No: return DialogHostFlags.No;
                case DialogResult.Cancel: return DialogHostFlags.Cancel;
                case DialogResult.Valider: return DialogHostFlags.UIValidButton;
                case DialogResult.Send: return DialogHostFlags.Send;
                case DialogResult.AdvancedCommand: return DialogHostFlags.AdvancedCommand;
                default: return DialogHostFlags.Close;
            }
        }
    }
}
