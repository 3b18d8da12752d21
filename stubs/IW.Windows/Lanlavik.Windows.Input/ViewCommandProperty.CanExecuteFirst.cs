// Stands in for the maker's command property constructors that take the command's rule before its handler
// (ViewCommandProperty(name, canExecute, execute)), the rule given as an event handler or as a test of the view.
using System;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class ViewCommandProperty<TView>
        {
            public ViewCommandProperty(string name, EventHandler<ViewCommandCanExecuteEventArgs<TView>> canExecute, EventHandler<ViewCommandExecutedEventArgs<TView>> execute)
                : this(name, execute, canExecute) { }

            public ViewCommandProperty(string name, Func<TView, bool> canExecute, EventHandler<ViewCommandExecutedEventArgs<TView>> execute)
                : this(name, execute, (s, e) => e.CanExecute = canExecute(e.EntityView)) { }

            public ViewCommandProperty(string name, Func<TView, bool> canExecute)
                : this(name, (EventHandler<ViewCommandExecutedEventArgs<TView>>)null, (s, e) => e.CanExecute = canExecute(e.EntityView)) { }
        }
    }
}
