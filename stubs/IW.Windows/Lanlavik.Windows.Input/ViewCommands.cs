// Stands in for the maker's view commands (Lanlavik.Windows.Input.ViewCommand, ViewCommandProperty<TView>
// declared in a view's entity scope, ViewCommandExecutedEventArgs / ViewCommandCanExecuteEventArgs): a
// described command of a view; read on a view, it gives that view's command, which runs the handlers with the view.
using System;
using System.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Input
{
    public partial class ViewCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public ViewCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) { return _canExecute == null || _canExecute(parameter); }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter)) _execute(parameter);
        }

        /// <summary>Tells the bound controls to ask CanExecute again.</summary>
        public void Refresh()
        {
            var handler = CanExecuteChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>A key gesture bound to a command.</summary>
    public partial interface IExtendedInputGesture { }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class ViewCommandExecutedEventArgs<TView> : EventArgs
    {
        public ViewCommandExecutedEventArgs(TView view, object parameter) { EntityView = view; Parameter = parameter; }
        public TView EntityView { get; private set; }
        public object Parameter { get; private set; }
    }

    public partial class ViewCommandCanExecuteEventArgs<TView> : EventArgs
    {
        public ViewCommandCanExecuteEventArgs(TView view, object parameter) { EntityView = view; Parameter = parameter; CanExecute = true; }
        public TView EntityView { get; private set; }
        public object Parameter { get; private set; }
        public bool CanExecute { get; set; }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>A command of the view, declared inside the view's entity scope.</summary>
        public partial class ViewCommandProperty<TView> : PropertyDescription.ViewCommandProperty<TEntity, TView> where TView : ViewBase<TEntity>
        {
            private EventHandler<ViewCommandExecutedEventArgs<TView>> _execute;
            private readonly EventHandler<ViewCommandCanExecuteEventArgs<TView>> _canExecute;

            public ViewCommandProperty(string name, EventHandler<ViewCommandExecutedEventArgs<TView>> execute)
                : this(name, execute, (EventHandler<ViewCommandCanExecuteEventArgs<TView>>)null) { }

            public ViewCommandProperty(string name, EventHandler<ViewCommandExecutedEventArgs<TView>> execute, params Input.IExtendedInputGesture[] gestures)
                : this(name, execute, (EventHandler<ViewCommandCanExecuteEventArgs<TView>>)null) { }

            public ViewCommandProperty(string name, EventHandler<ViewCommandExecutedEventArgs<TView>> execute,
                EventHandler<ViewCommandCanExecuteEventArgs<TView>> canExecute, params Input.IExtendedInputGesture[] gestures)
                : base(name)
            {
                _execute = execute;
                _canExecute = canExecute;
            }

            partial void CommandeCreee(TView view, Input.ViewCommand command);

            protected internal override Input.ViewCommand Read(object view)
            {
                var v = (TView)view;
                object command;
                if (!v.ViewValues.TryGetValue(Name, out command))
                {
                    command = new Input.ViewCommand(
                        p => { if (_execute != null) _execute(this, new ViewCommandExecutedEventArgs<TView>(v, p)); },
                        _canExecute == null ? (Func<object, bool>)null : p =>
                        {
                            var e = new ViewCommandCanExecuteEventArgs<TView>(v, p);
                            _canExecute(this, e);
                            return e.CanExecute;
                        });
                    v.ViewValues[Name] = command;
                    CommandeCreee(v, (Input.ViewCommand)command);
                }
                return (Input.ViewCommand)command;
            }

            protected internal override void Write(object view, Input.ViewCommand value)
            {
                throw new NotSupportedException("The command of a view is read-only.");
            }
        }
    }
}
