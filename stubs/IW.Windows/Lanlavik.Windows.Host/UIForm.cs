// Stands in for the maker's form base (Lanlavik.Progiciel.Windows.UIForm: the files' XAML names it in assembly IP.Windows,
// which forwards it here; no file takes a UIForm from Lanlavik.Windows) and its dialog
// host: a form shows its module (its DataContext) and opens in a modal window with the asked buttons.
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows.Host
{
    public enum DialogHostButton { Ok, OkCancel, YesNo, YesNoCancel, Close,
        // named by callers; no file shows its code
        OK, Continue, Cancel, Reimport, None,
        // named by callers (the till's cash-count help): the same buttons as OkCancel
        OKCancel = OkCancel,
        // named by the customer/supplier record's GRC commands (015): the same buttons as OkCancel
        OKCancelButtons = OkCancel,
        // named by callers; no file shows its code (OK, Reset and Cancel)
        OkCancelReset = 11,
        // named by callers (the connector list's sending summary); no file shows its code
        Yes,
        // named by the inventory lines grid: the buttons the form gives by default, OK and Cancel
        ByDefault = OkCancel,
        // named by the regional details window, beside Yes (Yes | SaveCancel): a save button (DialogResult.Valider, which saves
        // the form's module first) and Cancel; no file shows its code
        SaveCancel = 16,
        // named by the shipment entry (the carriage-cost wizard): a save button, as SaveCancel without Cancel; no file shows its code
        Valider = 17,
        // named by the till ticket (its customer entry and advanced line entry): validate or cancel, the same buttons as OkCancel
        Validate = OkCancel,
        // named by the users' volume window (015), which adds its own buttons (OK, and Cancel under another label): only those,
        // placed on the left, and none of the standard choices; no file shows its code: the next free value
        Left = 18 }
}

namespace Lanlavik.Windows.Data
{
    /// <summary>Builds the module of a form (callers name it Lanlavik.Windows.Data.UIModuleFactory).</summary>
    public static partial class UIModuleFactory
    {
        public static T CreateModule<T>() where T : new() { return new T(); }
    }
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;
    public partial class UIForm : UIFormBase
    {
        private object _module;
        private Window _host;
        private DialogResult _result;

        /// <summary>The form's module; the form's bindings read it.</summary>
        protected object InternalModule
        {
            get { return _module; }
            set { _module = value; DataContext = value; InitialiserModuleAuChargement(value); }
        }

        /// <summary>Shows the form in a modal window with these buttons; gives the button used.</summary>
        public DialogResult ShowDialog(DialogHostButton buttons)
        {
            _result = DialogResult.Cancel;
            var bar = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            // The host's buttons, built again when the form changes its host's DialogHostButton.
            var panel = new DialogHost(boutons =>
            {
                bar.Children.Clear();
                foreach (var choice in Choices(boutons))
                {
                    var chosen = choice;
                    var button = new Button { Content = chosen.ToString(), IsDefault = chosen == DialogResult.OK || chosen == DialogResult.Yes, IsCancel = chosen == DialogResult.Cancel };
                    button.Click += (s, e) => { var answer = OnDialogButtonClick(chosen); if (answer == DialogResult.None) return; if (answer == DialogResult.Valider && !EnregistrerModule()) return; _result = answer; _host.Close(); };
                    bar.Children.Add(button);
                }
                AjouterBoutonsSpecifiques(bar);
            });
            panel.DialogHostButton = buttons;
            DockPanel.SetDock(bar, Dock.Bottom);
            panel.Children.Add(bar);
            panel.Children.Add(this);
            _host = new Window { Content = panel, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            if (TransparentHost) { _host.WindowStyle = WindowStyle.None; _host.AllowsTransparency = true; _host.Background = System.Windows.Media.Brushes.Transparent; }
            _host.Closing += (s, e) => OnClosing(e);
            _host.Activated += (s, e) => OnSelected();
            _host.ShowDialog();
            panel.Children.Remove(this);
            _host = null;
            OnClosed();
            return _result;
        }

        /// <summary>Closes the window the form is shown in.</summary>
        public void Close()
        {
            var window = _host ?? Window.GetWindow(this);
            if (window != null) window.Close();
        }

        private static DialogResult[] Choices(DialogHostButton buttons)
        {
            switch (buttons)
            {
                case DialogHostButton.Ok: case DialogHostButton.OK: return new[] { DialogResult.OK };
                case DialogHostButton.OkCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case DialogHostButton.OkCancelReset: return new[] { DialogResult.OK, DialogResult.Reset, DialogResult.Cancel };
                case DialogHostButton.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case DialogHostButton.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case DialogHostButton.None: case DialogHostButton.Left: return new DialogResult[0];
                case DialogHostButton.SaveCancel: return new[] { DialogResult.Valider, DialogResult.Cancel };
                case DialogHostButton.Valider: return new[] { DialogResult.Valider };
                case DialogHostButton.Yes | DialogHostButton.SaveCancel: return new[] { DialogResult.Yes, DialogResult.Valider, DialogResult.Cancel };
                default: return new[] { DialogResult.Cancel };
            }
        }
    }
}
