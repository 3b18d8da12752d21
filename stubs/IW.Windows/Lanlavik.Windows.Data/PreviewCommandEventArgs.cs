// Stands in for the maker's command preview of a module (Lanlavik.Windows.Data.ModuleManager.PreviewCommandExecuted,
// PreviewCommandEventArgs): before a form runs one of its commands (Ok, Cancel), its module's manager tells the
// module's handlers which command is about to run; a handler that sets Cancel stops it.
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Data
{
    public partial class PreviewCommandEventArgs : EventArgs
    {
        public PreviewCommandEventArgs(ICommand command, object parameter) { Command = command; Parameter = parameter; }
        public ICommand Command { get; private set; }
        public object Parameter { get; private set; }
        public bool Cancel { get; set; }
    }

    public partial class ModuleManager
    {
        public event EventHandler<PreviewCommandEventArgs> PreviewCommandExecuted;

        /// <summary>Tells the handlers the command is about to run; false when one of them cancelled it.</summary>
        public bool PreviewCommand(ICommand command, object parameter)
        {
            var e = new PreviewCommandEventArgs(command, parameter);
            var handler = PreviewCommandExecuted;
            if (handler != null) handler(Owner, e);
            return !e.Cancel;
        }

        /// <summary>The manager of a module (its Manager property), or null.</summary>
        public static ModuleManager De(object module)
        {
            if (module == null) return null;
            var propriete = module.GetType().GetProperty("Manager");
            return propriete == null ? null : propriete.GetValue(module, null) as ModuleManager;
        }
    }
}
