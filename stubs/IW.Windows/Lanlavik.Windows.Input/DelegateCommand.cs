// Stands in for the maker's delegate command (Lanlavik.Windows.Input.DelegateCommand): a named command of a control's type that
// runs the control's handler with the command's parameter; always executable.
using System;
using System.Windows.Input;

namespace Lanlavik.Windows.Input
{
    public partial class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(string name, Type ownerType, Action<object> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            Name = name;
            OwnerType = ownerType;
            _execute = execute;
        }

        public string Name { get; private set; }

        public Type OwnerType { get; private set; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
