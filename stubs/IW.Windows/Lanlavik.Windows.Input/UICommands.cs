// Stands in for the maker's form commands (Lanlavik.Windows.Input.UICommands.Ok / Cancel): a form that executes one of
// them (or is the target of it) closes its dialog window with that answer, once the form's DialogButtonClick handlers
// agreed (an answer of None keeps the window open).
using System.Windows.Input;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public static partial class UICommands
    {
        public static readonly RoutedUICommand Ok = new RoutedUICommand("OK", "Ok", typeof(UICommands));
        public static readonly RoutedUICommand Cancel = new RoutedUICommand("Annuler", "Cancel", typeof(UICommands));
    }
}

namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;

    public partial class UIForm
    {
        static UIForm()
        {
            CommandManager.RegisterClassCommandBinding(typeof(UIForm), new CommandBinding(UICommands.Ok, (s, e) => ((UIForm)s).CloseWith(DialogResult.OK)));
            CommandManager.RegisterClassCommandBinding(typeof(UIForm), new CommandBinding(UICommands.Cancel, (s, e) => ((UIForm)s).CloseWith(DialogResult.Cancel)));
        }

        /// <summary>Closes the form's dialog window with this answer, unless its handlers keep it open.</summary>
        private void CloseWith(DialogResult chosen)
        {
            var manager = Lanlavik.Windows.Data.ModuleManager.De(InternalModule);
            if (manager != null && !manager.PreviewCommand(chosen == DialogResult.OK ? UICommands.Ok : UICommands.Cancel, null)) return;
            var answer = OnDialogButtonClick(chosen);
            if (answer == DialogResult.None) return;
            _result = answer;
            Close();
        }
    }
}
