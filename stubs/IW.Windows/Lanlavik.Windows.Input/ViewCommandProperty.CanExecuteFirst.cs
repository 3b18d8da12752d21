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
                : this(name, execute, Regle(canExecute)) { }

            public ViewCommandProperty(string name, Func<TView, bool> canExecute)
                : this(name, (EventHandler<ViewCommandExecutedEventArgs<TView>>)null, Regle(canExecute)) { }

            /// <summary>The rule as a handler (none when no rule is given).</summary>
            private static EventHandler<ViewCommandCanExecuteEventArgs<TView>> Regle(Func<TView, bool> canExecute)
            {
                if (canExecute == null) return null;
                return (s, e) => e.CanExecute = canExecute(e.EntityView);
            }
        }
    }
}
